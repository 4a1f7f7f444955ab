using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Flames rising from the bottom: each tick the bottom row of a heat buffer gets random heat
    /// and every row above takes the average of the heat below it less a random cooling, so the
    /// heat climbs a row a tick. Height is how far up (percent) the flames reach; GrowFire raises them over the
    /// effect. Drawn in fire colours, not the palette. Parameters: height,growfire, e.g. "50,0".
    /// </summary>
    public class FireEffect : EffectBaseClass
    {
        private readonly Setting height, grow;
        private readonly Random random = new Random();
        private double[,] heat;
        private long lastTick = -1;

        public FireEffect()
        {
            height = AddSlider("Height", 1, 100, 50, "SLIDER_Fire_Height");
            grow = AddCheck("Grow Fire", false, "CHECKBOX_Fire_GrowFire");
        }

        public override int MaxColorsUsed { get { return 0; } }

        public override void ResetState(bool resetState)
        {
            if (!resetState) return;
            heat = null;
            lastTick = -1;
        }

        public override void Render()
        {
            int w = buffer.width, h = buffer.height;
            if (heat == null || heat.GetLength(0) != w || heat.GetLength(1) != h)
                heat = new double[w, h];
            if (buffer.Tick != lastTick && h > 0)
            {
                lastTick = buffer.Tick;
                double rows = Math.Max(1, h * height.Value / 100.0 * (grow.Checked ? buffer.TimeRatio : 1));
                for (int y = 0; y < h - 1; y++)
                    for (int x = 0; x < w; x++)
                        heat[x, y] = Math.Max(0, (heat[Math.Max(0, x - 1), y + 1] + heat[x, y + 1] + heat[Math.Min(w - 1, x + 1), y + 1]) / 3
                            - random.NextDouble() * 1.2 / rows);
                for (int x = 0; x < w; x++)
                    heat[x, h - 1] = random.NextDouble();
            }
            for (int x = 0; x < w; x++)
                for (int y = 0; y < h; y++)
                    buffer.SetPixel(x, y, FireColor(heat[x, y] * 1.5));
        }

        /// <summary>
        /// Black through red and yellow to white as t goes 0 to 1.
        /// </summary>
        private static Color FireColor(double t)
        {
            t = Math.Min(1, t) * 3;
            return t < 1 ? EffectBufferClass.Blend(Color.Black, Color.Red, t)
                : t < 2 ? EffectBufferClass.Blend(Color.Red, Color.Yellow, t - 1)
                : EffectBufferClass.Blend(Color.Yellow, Color.White, t - 2);
        }
    }
}
