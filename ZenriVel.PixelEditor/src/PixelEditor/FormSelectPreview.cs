/*
 * Lists the names of the shared previews and exposes the chosen one through SelectedName after the
 * dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Asks which preview a sequence uses.
    /// </summary>
    public partial class FormSelectPreview : Form
    {
        public FormSelectPreview()
        {
            InitializeComponent();
            listBoxPreviews.Items.AddRange(SharedObjects.previews.NameList().ToArray());
            // Selecting the first row fires SelectedIndexChanged, which enables OK. With no
            // previews, OK stays disabled from the designer.
            if (listBoxPreviews.Items.Count > 0)
                listBoxPreviews.SelectedIndex = 0;
        }

        public string SelectedName
        {
            // Null when no row is selected.
            get { return (string)listBoxPreviews.SelectedItem; }
        }

        private void listBoxPreviews_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxPreviews.SelectedIndex >= 0;
        }

        private void listBoxPreviews_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, the same as pressing OK.
            if (listBoxPreviews.SelectedIndex >= 0)
                DialogResult = DialogResult.OK;
        }
    }
}
