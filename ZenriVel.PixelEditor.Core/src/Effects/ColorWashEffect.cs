using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// The whole buffer in the first selected colour; with start/end colours it washes from start
    /// to end Count times over the effect. Optionally fading to the sides (horizontal/vertical "fade") and shimmering (off
    /// every other tick). Parameters: horizontal,vertical,shimmer,count, e.g. "full,full,none,12".
    /// </summary>
    public class ColorWashEffect : EffectBaseClass
    {
        private readonly Setting horizontal, vertical, shimmer, count;

        public override int MaxColorsUsed { get { return 1; } }

        public ColorWashEffect()
        {
            horizontal = AddChoice("Horizontal", new[] { "full", "fade" }, 0, "CHECKBOX_ColorWash_HFade");
            vertical = AddChoice("Vertical", new[] { "full", "fade" }, 0, "CHECKBOX_ColorWash_VFade");
            shimmer = AddChoice("Shimmer", new[] { "none", "shimmer" }, 0, "CHECKBOX_ColorWash_Shimmer");
            count = AddSlider("Count", 1, 20, 1, "SLIDER_ColorWash_Count");
        }

        /// <summary>
        /// The export keeps the three choices as checkboxes: 1 picks the second choice.
        /// </summary>
        public override void ImportParms(string format, Dictionary<string, string> parms)
        {
            base.ImportParms(format, parms);
            string text;
            foreach (Setting s in new[] { horizontal, vertical, shimmer })
                if (format == "xLights3" && parms.TryGetValue(s.ImportKey, out text))
                    s.Value = text == "0" || text == "" ? 0 : 1;
        }

        public override void Render()
        {
            if (shimmer.Value == 1 && buffer.Tick % 2 == 1)
            {
                buffer.Clear();
                return;
            }
            // Ticks of the effect; the generator's open-ended preview takes 100.
            double phase = (double)buffer.Tick * count.Value / (buffer.ExpectedTicks > 0 ? buffer.ExpectedTicks : 100);
            Color c = buffer.PaletteColor(0, phase - Math.Floor(phase));
            for (int x = 0; x < buffer.width; x++)
                for (int y = 0; y < buffer.height; y++)
                    buffer.SetPixel(x, y, EffectBufferClass.Blend(Color.Black, c,
                        Fade(horizontal, x, buffer.width) * Fade(vertical, y, buffer.height)));
        }

        /// <summary>
        /// 1 at the centre falling to 0 at both ends when faded, else 1.
        /// </summary>
        private static double Fade(Setting s, int i, int n)
        {
            return s.Value == 0 || n < 2 ? 1 : 1 - Math.Abs(2.0 * i / (n - 1) - 1);
        }
    }
}
