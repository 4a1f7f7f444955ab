/*
 * Lists the saved palettes by name, each with a swatch of its start colours, and returns the
 * palette string of the one picked. Double-clicking a palette picks it and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Controls
{
    public partial class FormPaletteSelect : Form
    {
        // Parses each palette string for its swatch.
        readonly EffectBufferClass m_buffer = new EffectBufferClass(1, 1);

        public FormPaletteSelect()
        {
            InitializeComponent();

            listBoxPalettes.Items.AddRange(SharedObjects.palettes.ObjecList().ToArray());
        }

        /// <summary>
        /// Null when no palette is selected.
        /// </summary>
        public string GetSelectedPaletteString()
        {
            PaletteClass palette = (PaletteClass)listBoxPalettes.SelectedItem;
            return palette == null ? null : palette.Palette;
        }

        private void listBoxPalettes_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxPalettes.SelectedItem == null)
                return;
            DialogResult = DialogResult.OK;
        }

        private void listBoxPalettes_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;

            PaletteClass palette = (PaletteClass)listBoxPalettes.Items[e.Index];
            m_buffer.String2Palette(palette.Palette);

            Color start, end;
            bool active;
            for (int i = 0; m_buffer.GetPaletteEntry(i, out start, out end, out active); i++)
                using (SolidBrush brush = new SolidBrush(start))
                    e.Graphics.FillRectangle(brush, e.Bounds.X + 2 + i * 14, e.Bounds.Y + 2, 12, e.Bounds.Height - 4);

            TextRenderer.DrawText(e.Graphics, palette.Name, e.Font, new Point(e.Bounds.X + 90, e.Bounds.Y + 2), e.ForeColor);
        }
    }
}
