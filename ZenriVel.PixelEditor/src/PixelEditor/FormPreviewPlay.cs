using System;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// The separate preview window: the main window paints the playing sequence into its view.
    /// </summary>
    public partial class FormPreviewPlay : FormBase
    {
        private bool m_GLLoaded;

        public FormPreviewPlay()
        {
            InitializeComponent();
        }

        public Form1 MainWindow { private get; set; }

        /// <summary>
        /// Repaints the view; called from the playback timer thread.
        /// </summary>
        public void RefreshPreview()
        {
            if (Visible && IsHandleCreated)
                BeginInvoke(new Action(glControl1.Invalidate));
        }

        private void glControl1_Load(object sender, EventArgs e)
        {
            m_GLLoaded = true;
            glControl1.MakeCurrent();
            GL.ClearColor(System.Drawing.Color.Black);
            OpenGLUtils.SetupViewport(glControl1);
        }

        private void glControl1_Resize(object sender, EventArgs e)
        {
            if (!m_GLLoaded)
                return;
            OpenGLUtils.SetupViewport(glControl1);
            glControl1.Invalidate();
        }

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!m_GLLoaded)
                return;
            glControl1.MakeCurrent();
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            MainWindow.PreviewPlay_Paint(glControl1);
            glControl1.SwapBuffers();
        }

        private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
        {
            MainWindow.UpdateBrightness(trackBarBrightness.Value / 100f);
        }

        private void FormPreviewPlay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The main window shows and hides this one instance all session, so closing hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
