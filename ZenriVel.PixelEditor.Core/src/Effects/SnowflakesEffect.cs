using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Count flakes in the palette colours falling (about Speed tenths of a pixel a tick) and
    /// drifting, wrapping round the buffer. Type is the shape: 1 dot, 2 plus, 3 cross, 4 star,
    /// 0 a shape for each flake.
    /// Parameters: count,type,speed, e.g. "10,1,10".
    /// </summary>
    public class SnowflakesEffect : EffectBaseClass
    {
        private readonly Setting count, type, speed;

        public SnowflakesEffect()
        {
            count = AddSlider("Count", 1, 100, 10, "SLIDER_Snowflakes_Count");
            type = AddSlider("Type", 0, 4, 1, "SLIDER_Snowflakes_Type");
            speed = AddSlider("Speed", 1, 30, 10, "SLIDER_Speed");
        }

        public override void Render()
        {
            int w = buffer.width, h = buffer.height;
            buffer.Clear();
            // The same seed gives the same flakes on every tick.
            Random rnd = new Random(1);
            for (int i = 0; i < count.Value; i++)
            {
                double x0 = rnd.NextDouble() * w, y0 = rnd.NextDouble() * h, fall = buffer.Tick * speed.Value / 10.0 * (0.5 + rnd.NextDouble());
                int shape = rnd.Next(1, 5);
                if (type.Value > 0) shape = type.Value;
                int x = ((int)(x0 + 1.5 * Math.Sin(fall / 4 + i)) % w + w) % w, y = (int)((y0 + fall) % h);
                for (int dx = -1; dx <= 1; dx++)
                    for (int dy = -1; dy <= 1; dy++)
                        if (dx == 0 && dy == 0 || (dx == 0 || dy == 0) && shape % 2 == 0 || dx != 0 && dy != 0 && shape >= 3)
                            buffer.SetPixel(x + dx, y + dy, buffer.PaletteColor(i));
            }
        }
    }
}
