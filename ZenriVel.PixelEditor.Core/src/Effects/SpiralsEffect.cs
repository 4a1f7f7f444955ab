using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Stripes of the palette colours, the palette repeated Count times, wound Rotation tenths of
    /// a turn from top to bottom (as round a tree) and moving sideways Speed tenths of a pixel a
    /// tick in Direction (-1 left, 1 right, 0 still). Thickness is the lit part of each stripe
    /// (%), Blend runs each colour into the next, 3D fades each stripe across its width.
    /// Parameters: count,rotation,thickness,direction,blend,3d,speed, e.g. "2,20,50,1,0,0,10".
    /// </summary>
    public class SpiralsEffect : EffectBaseClass
    {
        private readonly Setting count, rotation, thickness, direction, blend, threeD, speed;

        public SpiralsEffect()
        {
            count = AddSlider("Palette Repeat", 1, 5, 2, "SLIDER_Spirals_Count");
            rotation = AddSlider("Rotations", -50, 50, 20, "SLIDER_Spirals_Rotation");
            thickness = AddSlider("Thickness", 1, 100, 50, "SLIDER_Spirals_Thickness");
            direction = AddSlider("Direction", -1, 1, 1, "SLIDER_Spirals_Direction");
            blend = AddCheck("Blend", false, "CHECKBOX_Spirals_Blend");
            threeD = AddCheck("3D", false, "CHECKBOX_Spirals_3D");
            speed = AddSlider("Speed", 1, 30, 10, "SLIDER_Speed");
        }

        public override void Render()
        {
            int stripes = Math.Max(1, buffer.ColorCount) * count.Value;
            double shift = buffer.Tick * speed.Value * direction.Value / 10.0;
            for (int x = 0; x < buffer.width; x++)
                for (int y = 0; y < buffer.height; y++)
                {
                    double u = ((x - shift) / buffer.width + rotation.Value / 10.0 * y / buffer.height) * stripes;
                    int s = (int)Math.Floor(u);
                    double f = (u - s) * 100 / thickness.Value;
                    Color c = blend.Checked ? EffectBufferClass.Blend(buffer.PaletteColor(s), buffer.PaletteColor(s + 1), u - s) : buffer.PaletteColor(s);
                    buffer.SetPixel(x, y, f >= 1 ? Color.Black : threeD.Checked ? EffectBufferClass.Blend(Color.Black, c, f) : c);
                }
        }
    }
}
