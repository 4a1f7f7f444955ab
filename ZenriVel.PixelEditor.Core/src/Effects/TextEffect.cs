/*
 * Renders a line of text once with GDI+ into a cached white bitmap, then copies its mostly opaque
 * pixels into the buffer in the first palette colour, centred or scrolled by the tick. The bitmap
 * is rebuilt only when text, font or size change; Dispose drops it so the next Render redraws.
 * Subclasses can make the first setting a seconds slider and override CurrentText.
 */
using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A line of text in Font, Size pixels high, in the first palette colour: centred, or moving
    /// in from one side and out of the other Speed tenths of a pixel a tick.
    /// Parameters: text,font,size,direction,speed, e.g. "Hello,Arial,10,left,10".
    /// </summary>
    public class TextEffect : EffectBaseClass
    {
        protected readonly Setting line;
        private readonly Setting font, size, direction, speed;
        private Bitmap bitmap;
        private string drawn;

        public TextEffect() : this(false) { }

        /// <summary>
        /// With countdown, the first setting is the seconds to count down from instead of the text.
        /// </summary>
        protected TextEffect(bool countdown)
        {
            line = countdown ? AddSlider("Seconds", 0, 3600, 10, "TEXTCTRL_Text_Line1") : AddText("Text", "Text", "TEXTCTRL_Text_Line1", false);
            font = AddText("Font", "Arial", null, false);
            size = AddSlider("Size", 4, 100, 10, null);
            direction = AddChoice("Direction", new[] { "none", "left", "right", "up", "down" }, 0, "CHOICE_Text_Dir1");
            speed = AddSlider("Speed", 1, 30, 10, "SLIDER_Speed");
        }

        public override int MaxColorsUsed { get { return 1; } }

        protected virtual string CurrentText { get { return line.Text; } }

        public override void Render()
        {
            // Any change in text, font name or size gives a new key and forces a redraw.
            string text = CurrentText, key = text + "|" + font.Text + "|" + size.Value;
            if (key != drawn)
            {
                // Dispose also clears drawn, so drawn must be set after it.
                Dispose();
                drawn = key;
                using (Font f = new Font(font.Text, size.Value, GraphicsUnit.Pixel))
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics pg = Graphics.FromImage(probe))
                {
                    // The text is measured on a 1x1 probe with the same typographic format used to
                    // draw it, so the bitmap fits the drawn text.
                    SizeF s = pg.MeasureString(text, f, PointF.Empty, StringFormat.GenericTypographic);
                    // The Max(1) keeps the bitmap at least 1x1, even for empty text.
                    bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(s.Width)), Math.Max(1, (int)Math.Ceiling(s.Height)));
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.DrawString(text, f, Brushes.White, 0, 0, StringFormat.GenericTypographic);
                }
            }
            buffer.Clear();
            int w = buffer.width, h = buffer.height, bw = bitmap.Width, bh = bitmap.Height;
            int d = (int)(buffer.Tick * speed.Value / 10), x0 = (w - bw) / 2, y0 = (h - bh) / 2;
            switch (direction.Value)
            {
                // One scroll cycle is w+bw pixels, from the right edge until fully off the left.
                // With w 20, bw 30 and d 25, x0 is -5.
                case 1: x0 = w - d % (w + bw); break;
                case 2: x0 = d % (w + bw) - bw; break;
                case 3: y0 = h - d % (h + bh); break;
                case 4: y0 = d % (h + bh) - bh; break;
            }
            // Pixels with alpha of 80 or less are skipped, so faint edges stay black.
            for (int x = 0; x < bw; x++)
                for (int y = 0; y < bh; y++)
                    if (bitmap.GetPixel(x, y).A > 80) buffer.SetPixel(x0 + x, y0 + y, buffer.PaletteColor(0));
        }

        public override void Dispose()
        {
            if (bitmap != null) bitmap.Dispose();
            bitmap = null;
            drawn = null;
        }
    }
}
