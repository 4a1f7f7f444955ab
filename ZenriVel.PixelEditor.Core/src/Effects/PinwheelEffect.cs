using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Arms in the palette colours turning about the centre, Speed tenths of 6 degrees a tick;
    /// Twist bends them (degrees from centre to corner), Thickness is the lit part of each arm's
    /// sector (%), 3D fades each arm across its width.
    /// Parameters: arms,twist,thickness,clockwise,3d,speed, e.g. "3,0,50,1,0,10".
    /// </summary>
    public class PinwheelEffect : EffectBaseClass
    {
        private readonly Setting arms, twist, thickness, clockwise, threeD, speed;

        public PinwheelEffect()
        {
            arms = AddSlider("Arms", 1, 20, 3, "SLIDER_Pinwheel_Arms");
            twist = AddSlider("Twist", -360, 360, 0, "SLIDER_Pinwheel_Twist");
            thickness = AddSlider("Thickness", 1, 100, 50, "SLIDER_Pinwheel_Thickness");
            clockwise = AddCheck("Clockwise", true, "CHECKBOX_Pinwheel_Rotation");
            threeD = AddCheck("3D", false, "CHECKBOX_Pinwheel_3D");
            speed = AddSlider("Speed", 1, 30, 10, "SLIDER_Speed");
        }

        public override void Render()
        {
            double cx = (buffer.width - 1) / 2.0, cy = (buffer.height - 1) / 2.0, radius = Math.Max(1, Math.Sqrt(cx * cx + cy * cy));
            double turn = buffer.Tick * speed.Value * 0.6 * (clockwise.Checked ? 1 : -1);
            for (int x = 0; x < buffer.width; x++)
                for (int y = 0; y < buffer.height; y++)
                {
                    double dx = x - cx, dy = y - cy;
                    double a = (Math.Atan2(dy, dx) * 180 / Math.PI - turn - twist.Value * Math.Sqrt(dx * dx + dy * dy) / radius) * arms.Value / 360;
                    double f = (a - Math.Floor(a)) * 100 / thickness.Value;
                    Color c = buffer.PaletteColor(((int)Math.Floor(a) % arms.Value + arms.Value) % arms.Value);
                    buffer.SetPixel(x, y, f >= 1 ? Color.Black : threeD.Checked ? EffectBufferClass.Blend(Color.Black, c, 1 - f) : c);
                }
        }
    }
}
