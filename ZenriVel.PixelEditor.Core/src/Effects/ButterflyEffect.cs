using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A rainbow pattern mirrored about the centre like a butterfly's wings, its hues flowing
    /// over the ticks; Style picks the pattern, and with Chunks above 1 the hue circle is cut
    /// into Chunks pieces of which every Skip-th is dark. Uses no palette colours.
    /// Parameters: style,chunks,skip, e.g. "1,1,2".
    /// </summary>
    public class ButterflyEffect : EffectBaseClass
    {
        private readonly Setting style, chunks, skip;

        public ButterflyEffect()
        {
            style = AddSlider("Style", 1, 5, 1, "SLIDER_Butterfly_Style");
            chunks = AddSlider("Chunks", 1, 10, 1, "SLIDER_Butterfly_Chunks");
            skip = AddSlider("Skip", 2, 10, 2, "SLIDER_Butterfly_Skip");
        }

        public override int MaxColorsUsed { get { return 0; } }

        public override void Render()
        {
            double cx = (buffer.width - 1) / 2.0, cy = (buffer.height - 1) / 2.0, size = Math.Max(1, buffer.width + buffer.height);
            for (int x = 0; x < buffer.width; x++)
                for (int y = 0; y < buffer.height; y++)
                {
                    double dx = Math.Abs(x - cx), dy = Math.Abs(y - cy), f;
                    switch (style.Value)
                    {
                        case 1: f = dx * dy / size; break;
                        case 2: f = Math.Sqrt(dx * dx + dy * dy) / 6; break;
                        case 3: f = Math.Sin(dx / 3) + Math.Cos(dy / 3); break;
                        case 4: f = Math.Atan2(dy, dx) * 2 / Math.PI + Math.Sqrt(dx * dx + dy * dy) / size; break;
                        default: f = (dx + dy) / 6; break;
                    }
                    double hue = f + buffer.Tick / 60.0;
                    hue -= Math.Floor(hue);
                    bool dark = chunks.Value > 1 && (int)(hue * chunks.Value) % skip.Value == skip.Value - 1;
                    buffer.SetPixel(x, y, dark ? Color.Black : Rainbow(hue));
                }
        }

        /// <summary>
        /// The fully saturated colour of hue 0..1 (red, yellow, green, cyan, blue, magenta).
        /// </summary>
        private static Color Rainbow(double hue)
        {
            double h = hue * 6;
            int up = (int)(255 * (h - Math.Floor(h))), down = 255 - up;
            switch ((int)h % 6)
            {
                case 0: return Color.FromArgb(255, up, 0);
                case 1: return Color.FromArgb(down, 255, 0);
                case 2: return Color.FromArgb(0, 255, up);
                case 3: return Color.FromArgb(0, down, 255);
                case 4: return Color.FromArgb(up, 0, 255);
                default: return Color.FromArgb(255, 0, down);
            }
        }
    }
}
