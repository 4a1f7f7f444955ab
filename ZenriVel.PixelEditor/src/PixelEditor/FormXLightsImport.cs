/*
 * Lets the user pick a sequence XML file, loads it into xLightsXML, and fills a grid with the
 * model names from its first tr row so that each one can be matched to a Pixel Editor prop.
 * Choosing a file enables Import, after which the caller reads xLightsXML and GetMapping.
 * Preview must be set before a file is chosen.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class FormXlightsImport : Form
    {
        public FormXlightsImport()
        {
            InitializeComponent();
        }

        public string Filename { get; private set; }

        public PreviewClass Preview { get; set; }

        public XDocument xLightsXML { get; private set; }

        private void buttonChooseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Multiselect = false;
            dlg.Filter = "xLights Sequence (*.xml)|*.xml";
            // A missing LastDir value comes back as an empty string, and the dialog then keeps its
            // default folder.
            string lastDir = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\xLights", "LastDir", ""));
            if (!string.IsNullOrEmpty(lastDir))
            {
                dlg.InitialDirectory = lastDir;
            }
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            labelFilename.Text = dlg.SafeFileName;
            Filename = dlg.FileName;

            // DTD content is ignored and no resolver is set, so external references are not
            // fetched while the file loads.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(Filename, readerSettings))
            {
                xLightsXML = XDocument.Load(reader);
            }

            IEnumerable<XElement> rows = xLightsXML.Root.Elements("tr");
            // Row 0 holds the model names, so a file with fewer than two tr rows is rejected and
            // the grid is left unchanged.
            if (rows.Count() < 2)
            {
                MessageBox.Show("No data in the file that can be read.", "Error");
                return;
            }

            // Only props sequenced by the Pixel Editor are offered, sorted by name, after the fixed
            // DO NOT IMPORT choice.
            IEnumerable<string> txtBoxItems = Preview.props.ObjecList().Where(p => p.SequenceMethod == PropSequenceMethod.PixelEditor).OrderBy(p => p.Name).Select(p => p.Name);
            DataGridViewComboBoxColumn rallerexBox = (DataGridViewComboBoxColumn)dataGridView1.Columns[1];
            dataGridView1.Rows.Clear();
            rallerexBox.Items.Clear();
            rallerexBox.Items.Add("DO NOT IMPORT");
            rallerexBox.Items.AddRange(txtBoxItems.ToArray());
            rallerexBox.DefaultCellStyle.NullValue = "Choose matching prop...";

            IEnumerable<XElement> tds = rows.ElementAt(0).Elements("td");
            // The first two td cells of the header row are skipped, so grid row i shows the name
            // from cell i+2.
            for (int i = 2; i < tds.Count(); i++)
            {
                int rowIndex = dataGridView1.Rows.Add();
                dataGridView1.Rows[rowIndex].Cells[0].Value = tds.ElementAt(i).Value;
            }

            buttonImport.Enabled = true;
        }

        public Dictionary<int, string> GetMapping()
        {
            Dictionary<int, string> retval = new Dictionary<int, string>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string xLightsName = dataGridView1.Rows[i].Cells[0].Value.ToString();
                string onWhichProp = (dataGridView1.Rows[i].Cells[1].Value == null) ? null : dataGridView1.Rows[i].Cells[1].Value.ToString();
                if (!string.IsNullOrEmpty(onWhichProp) && onWhichProp != "DO NOT IMPORT")
                {
                    // This reverses the fill loop's offset: grid row 0 maps to file column 2, and
                    // row 3 maps to column 5. Rows left unchosen or set to DO NOT IMPORT are left
                    // out, and each key is unique.
                    int columnFileImportLocation = i + 2;
                    retval.Add(columnFileImportLocation, onWhichProp);
                }
            }

            return retval;
        }

    }
}
