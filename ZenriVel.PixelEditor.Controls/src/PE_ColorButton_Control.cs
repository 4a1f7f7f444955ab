/*
 * One palette button: a check box (Checked: the colour is used) and a colour square showing the
 * start colour, with the end colour in its right half when ShowSplitColors is set. Clicking a
 * colour opens a colour picker for it. A user's pick or check raises ColorChanged. The grey margin
 * around the children is left to the control itself, so its MouseDown can start a drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Controls
{
    public partial class PE_ColorButton_Control : UserControl
    {
        public event EventHandler ColorChanged;

        public PE_ColorButton_Control()
        {
            InitializeComponent();
        }

        public Color ButtonStartColor
        {
            get { return panelStart.BackColor; }
            set { panelStart.BackColor = value; }
        }

        public Color ButtonEndColor
        {
            get { return panelEnd.BackColor; }
            set { panelEnd.BackColor = value; }
        }

        public bool Checked
        {
            get { return checkBoxActive.Checked; }
            set { checkBoxActive.Checked = value; }
        }

        public bool ShowSplitColors
        {
            set { panelEnd.Visible = value; }
        }

        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        private void panelColor_Click(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;

            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = panel.BackColor;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                panel.BackColor = dlg.Color;
            }

            ColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
