/*
 * Draws a group box with a solid border in one chosen colour, replacing the base painting. The
 * border's top edge starts half the caption height down, and the caption is painted over it on a
 * BackColor fill, 6 pixels in from the left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Controls
{
    public class PE_GroupBox : GroupBox
    {
        private Color _borderColor = Color.Black;

        public PE_GroupBox()
            : base()
        {
        }

        /// <summary>
        /// Setting this does not invalidate the control, so the new colour shows at the next
        /// repaint.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size tSize = TextRenderer.MeasureText(this.Text, this.Font);

            Rectangle borderRect = this.ClientRectangle;
            // For a caption 14 pixels high, the border starts at y = 7 and loses 7 pixels of
            // height, so the caption is centred on the top line.
            borderRect.Y = borderRect.Y + (tSize.Height / 2);
            borderRect.Height = borderRect.Height - (tSize.Height / 2);
            ControlPaint.DrawBorder(e.Graphics, borderRect, _borderColor, ButtonBorderStyle.Solid);

            Rectangle textRect = this.ClientRectangle;
            textRect.X = textRect.X + 6;
            textRect.Width = tSize.Width;
            textRect.Height = tSize.Height;
            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(backBrush, textRect);
            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(this.Text, this.Font, foreBrush, textRect); 
        }
    }
}
