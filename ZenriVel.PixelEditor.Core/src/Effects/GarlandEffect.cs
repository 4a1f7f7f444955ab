using System;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Garlands hung across the buffer, one palette colour each, Spacing percent of the height
    /// apart, dropping a pixel every other tick. Type picks their shape: straight, one, two or
    /// three swags, or a V. Parameters: type,spacing, e.g. "0,10".
    /// </summary>
    public class GarlandEffect : EffectBaseClass
    {
        private readonly Setting type, spacing;

        public GarlandEffect()
        {
            type = AddSlider("Type", 0, 4, 0, "SLIDER_Garlands_Type");
            spacing = AddSlider("Spacing", 1, 100, 10, "SLIDER_Garlands_Spacing");
        }

        public override void Render()
        {
            int gap = Math.Max(2, buffer.height * spacing.Value / 100), drop = (int)(buffer.Tick / 2);
            buffer.Clear();
            for (int row = -1; row * gap <= buffer.height + gap; row++)
            {
                int top = row * gap + drop % gap - gap;
                for (int x = 0; x < buffer.width; x++)
                {
                    double u = (double)x / Math.Max(1, buffer.width - 1), sag;
                    switch (type.Value)
                    {
                        case 0: sag = 0; break;
                        case 4: sag = 1 - Math.Abs(2 * u - 1); break;
                        default: sag = Math.Abs(Math.Sin(type.Value * Math.PI * u)); break;
                    }
                    buffer.SetPixel(x, top + (int)Math.Round(sag * (gap - 1)), buffer.PaletteColor(row - drop / gap));
                }
            }
        }
    }
}
