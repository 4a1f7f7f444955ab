/*
 * Renames and deletes the saved palettes. Names stay unique: a rename to a name in use is refused.
 */
using System;
using System.Windows.Forms;

using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Controls
{
    public partial class FormPaletteManagement : Form
    {
        public FormPaletteManagement()
        {
            InitializeComponent();

            // The list is filled once at construction; each later change refills it through
            // LoadPalettes.
            LoadPalettes();
        }

        void LoadPalettes()
        {
            // Clearing first keeps a refill from adding every palette a second time.
            listBoxPalettes.Items.Clear();
            listBoxPalettes.Items.AddRange(SharedObjects.palettes.ObjecList().ToArray());
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            PaletteClass palette = (PaletteClass)listBoxPalettes.SelectedItem;
            string sName;

            // Nothing changes when no palette is selected, the prompt is cancelled, or the name is
            // blank after trimming; the trimmed text is what gets checked and stored.
            if (palette == null || InputBox.ShowDialog("Rename Palette", "Enter new name for palette:", out sName) == DialogResult.Cancel
                || sName.Trim().Length == 0)
                return;

            // Any palette found under the new name blocks the rename, the selected one included.
            if (SharedObjects.palettes.FindByName(sName.Trim()) != null)
            {
                MessageBox.Show(this, "A palette named \"" + sName.Trim() + "\" already exists.", "Rename Palette");
                return;
            }

            // The list is refilled afterwards so it shows the new name.
            palette.Name = sName.Trim();
            LoadPalettes();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            PaletteClass palette = (PaletteClass)listBoxPalettes.SelectedItem;

            if (palette == null || MessageBox.Show(this, "Are you sure you want to delete " + palette.Name + "?", "Delete Palette",
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Removal goes by name, which works because renames keep names unique.
            SharedObjects.palettes.RemoveName(palette.Name);
            LoadPalettes();
        }
    }
}
