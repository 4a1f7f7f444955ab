using System;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A curtain in the palette colours that opens from (or closes to) an edge or the centre
    /// over the effect, or every 2 seconds with Repeat; Swag draws its edge back in a curve.
    /// Parameters: edge,effect,swag,repeat, e.g. "center,open,3,0".
    /// </summary>
    public class CurtainEffect : EffectBaseClass
    {
        private readonly Setting edge, effect, swag, repeat;

        public CurtainEffect()
        {
            edge = AddChoice("Edge", new[] { "left", "center", "right", "bottom", "middle", "top" }, 1, "CHOICE_Curtain_Edge");
            effect = AddChoice("Effect", new[] { "open", "close", "open then close", "close then open" }, 0, "CHOICE_Curtain_Effect");
            swag = AddSlider("Swag Width", 0, 10, 3, "SLIDER_Curtain_Swag");
            repeat = AddCheck("Repeat", false, "CHECKBOX_Curtain_Repeat");
        }

        public override void Render()
        {
            // Ticks of one opening; the generator's open-ended preview takes 100.
            double phase = (double)buffer.Tick / (repeat.Checked ? 40 : buffer.ExpectedTicks > 0 ? buffer.ExpectedTicks : 100);
            phase = repeat.Checked ? phase - Math.Floor(phase) : Math.Min(1, phase);
            if (effect.Value >= 2)
                phase = phase < 0.5 ? 2 * phase : 2 - 2 * phase;
            double open = effect.Value == 1 || effect.Value == 3 ? 1 - phase : phase;
            bool vertical = edge.Value >= 3;
            int len = vertical ? buffer.height : buffer.width, across = vertical ? buffer.width : buffer.height;
            int from = edge.Value % 3;
            if (vertical && from != 1) from = 2 - from;
            buffer.Clear();
            for (int p = 0; p < len; p++)
            {
                // Distance 0..1 of the pixel's centre from where the curtain opens: the start
                // (left/top), middle or end (right/bottom) of its run.
                double c = (p + 0.5) / len, d = from == 0 ? c : from == 2 ? 1 - c : Math.Abs(2 * c - 1);
                for (int a = 0; a < across; a++)
                {
                    double s = (double)a / Math.Max(1, across - 1);
                    if (d >= open * (1 + swag.Value * s * s / 10))
                        buffer.SetPixel(vertical ? a : p, vertical ? p : a, buffer.BlendedColor(d));
                }
            }
        }
    }
}
