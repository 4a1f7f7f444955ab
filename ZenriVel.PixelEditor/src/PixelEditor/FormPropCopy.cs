using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Asks for the names of the copies of a prop, one copy per line.
    /// </summary>
    public partial class FormPropCopy : Form
    {
        public FormPropCopy()
        {
            InitializeComponent();
        }

        public string SourceName
        {
            set
            {
                labelSource.Text = "Copy \"" + value + "\" as (one name per line):";
                textBoxNames.Text = value + " copy";
            }
        }

        public List<string> GetNewNames()
        {
            return textBoxNames.Lines.Select(name => name.Trim()).Where(name => name.Length > 0).ToList();
        }
    }
}
