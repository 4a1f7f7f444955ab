using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Bands of the palette colours, the palette repeated BarCount times, moving one pixel a tick
    /// up, down, left, right, out from the centre (expand) or into it (compress). Highlight
    /// whitens the first row of each bar, 3D darkens each bar along its length.
    /// Parameters: barcount,direction,highlight,3d, e.g. "1,up,0,0".
    /// </summary>
    public class BarsEffect : EffectBaseClass
    {
        private readonly Setting barCount, direction, highlight, threeD;

        public BarsEffect()
        {
            barCount = AddSlider("Palette Repeat", 1, 5, 1, "SLIDER_Bars_BarCount");
            direction = AddChoice("Direction", new[] { "up", "down", "expand", "compress", "left", "right", "h-expand", "h-compress" }, 0, "CHOICE_Bars_Direction");
            highlight = AddCheck("Highlight", false, "CHECKBOX_Bars_Highlight");
            threeD = AddCheck("3D", false, "CHECKBOX_Bars_3D");
        }

        public override void Render()
        {
            bool horizontal = direction.Value >= 4;
            int dir = direction.Value % 4, len = horizontal ? buffer.width : buffer.height;
            int bars = Math.Max(1, buffer.ColorCount) * barCount.Value;
            int barSize = Math.Max(1, (dir < 2 ? len : (len + 1) / 2) / bars);
            int shift = (int)(buffer.Tick % (barSize * bars));
            for (int p = 0; p < len; p++)
            {
                int q = dir < 2 ? p : (int)Math.Abs(p - (len - 1) / 2.0);
                q += dir == 0 || dir == 3 ? shift : barSize * bars - shift;
                int pos = q % barSize;
                Color c = highlight.Checked && pos == 0 ? Color.White : buffer.PaletteColor(q / barSize % bars);
                if (threeD.Checked)
                    c = EffectBufferClass.Blend(Color.Black, c, 1 - (double)pos / barSize);
                for (int i = 0; i < (horizontal ? buffer.height : buffer.width); i++)
                    buffer.SetPixel(horizontal ? p : i, horizontal ? i : p, c);
            }
        }
    }
}
