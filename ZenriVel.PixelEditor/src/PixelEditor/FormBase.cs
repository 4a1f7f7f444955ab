using System;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Base of the editor's main windows: keeps each window's place and size under its
    /// SaveLocationID in FormLocations, and fills combo boxes from enums.
    /// </summary>
    public class FormBase : Form
    {
        private string m_SaveLocationID;

        /// <summary>
        /// Key of the window's saved place and size: restored when the window loads, recorded when
        /// it closes.
        /// </summary>
        public string SaveLocationID
        {
            set { m_SaveLocationID = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_SaveLocationID != null)
                FormLocations.RestoreLocation(this, m_SaveLocationID);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Recorded before the FormClosing handlers run, as Form1's handler saves all locations.
            if (m_SaveLocationID != null)
                FormLocations.SaveLocation(this, m_SaveLocationID);
            base.OnFormClosing(e);
        }

        protected void PopulateComboFromEnum(Type enumType, ComboBox combo)
        {
            combo.Items.AddRange(Enum.GetNames(enumType));
        }
    }
}
