/*
 * A ListBox that can remove one window-style bit from CreateParams. ShowScrollbar chooses whether
 * the bit is cleared, and because the style is read only when the handle is created, changing it
 * recreates an existing handle.
 */
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Controls
{
    public class PE_ListBox_NoScroll : ListBox
    {
        private bool m_ShowScroll;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // m_ShowScroll defaults to false, so by default the bit is cleared.
                if (!m_ShowScroll)
                    cp.Style = cp.Style & ~0x00200000;
                return cp;
            }
        }

        public bool ShowScrollbar
        {
            get { return m_ShowScroll; }
            set
            {
                if (value != m_ShowScroll)
                {
                    m_ShowScroll = value;
                    if (this.IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }
    }
}
