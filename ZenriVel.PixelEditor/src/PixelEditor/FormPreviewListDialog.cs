/*
 * Keeps a list box bound to the shared preview collection and lets the user add, edit, delete or
 * import previews. Each action changes SharedObjects.previews first and then calls LoadList, which
 * rebinds the list and selects an item by name. New and Edit both go through EditPreview, so the
 * design dialog is the one place a preview's contents are changed here.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Tools > Manage Previews: lists the previews and creates, edits, deletes and imports them.
    /// </summary>
    public partial class FormPreviewListDialog : Form
    {
        public FormPreviewListDialog()
        {
            InitializeComponent();
            LoadList(null);
        }

        private PreviewClass SelectedPreview
        {
            get { return listBoxPreviews.SelectedItem as PreviewClass; }
        }

        private void LoadList(string selectName)
        {
            // Rebinding to a fresh list picks up previews added or removed since the last load.
            // Setting Text then selects the item whose displayed text matches the name.
            listBoxPreviews.DataSource = SharedObjects.previews.ObjecList();
            if (selectName != null)
                listBoxPreviews.Text = selectName;
        }

        /// <summary>
        /// Opens Preview Design on the preview; true when the user saved it.
        /// </summary>
        private bool EditPreview(PreviewClass preview)
        {
            using (var dlg = new FormPreviewDesign())
            {
                dlg.SetPreview(preview);
                bool saved = dlg.ShowDialog(this) == DialogResult.OK;
                // The list is reloaded whether or not the dialog saved. The name is read after the
                // dialog closes, so any name given there is the one selected.
                LoadList(preview.Name);
                return saved;
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            string id = SharedObjects.AddPreview(SharedObjects.previews.CreateUniqueName("New Preview"));
            PreviewClass preview = SharedObjects.previews.FindById(id);
            // A new preview is added before it is edited, so a cancelled edit has to remove it
            // again.
            if (!EditPreview(preview))
            {
                SharedObjects.previews.RemoveName(preview.Name);
                LoadList(null);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (SelectedPreview != null)
                EditPreview(SelectedPreview);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            PreviewClass preview = SelectedPreview;
            if (preview == null || MessageBox.Show(this, "Delete the preview \"" + preview.Name + "\"?", Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            SharedObjects.previews.RemoveName(preview.Name);
            LoadList(null);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (openFileDialogVis.ShowDialog(this) != DialogResult.OK)
                return;
            // The name comes from the file name. For example, "House.vis" becomes "House" unless
            // that name is already taken.
            string name = SharedObjects.previews.CreateUniqueName(Path.GetFileNameWithoutExtension(openFileDialogVis.FileName));
            string error;
            try
            {
                error = new VisualizerImport().LoadVisFile(openFileDialogVis.FileName, name);
            }
            catch (Exception ex)
            {
                // An exception is reported the same way as a returned error. An empty string means
                // the import succeeded.
                error = ex.Message;
            }
            if (error.Length > 0)
                MessageBox.Show(this, "Unable to import " + openFileDialogVis.FileName + ":\n\n" + error, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            LoadList(name);
        }
    }
}
