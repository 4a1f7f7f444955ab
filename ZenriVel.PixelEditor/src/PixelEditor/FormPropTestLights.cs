using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// The prop light test window; nothing opens it.
    /// </summary>
    public partial class FormPropTestLights : Form
    {
        public FormPropTestLights()
        {
            InitializeComponent();
        }
    }
}
