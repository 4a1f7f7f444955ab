namespace ZenriVel.PixelEditor
{
    partial class FormPreviewPlay
    {
        private System.ComponentModel.IContainer components = null;
        private OpenTK.GLControl glControl1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.TrackBar trackBarBrightness;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.glControl1 = new OpenTK.GLControl();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // glControl1
            // 
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.Location = new System.Drawing.Point(0, 0);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(484, 316);
            this.glControl1.TabIndex = 0;
            this.glControl1.TabStop = false;
            this.glControl1.VSync = false;
            this.glControl1.Load += new System.EventHandler(this.glControl1_Load);
            this.glControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl1_Paint);
            this.glControl1.Resize += new System.EventHandler(this.glControl1_Resize);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.trackBarBrightness);
            this.panelBottom.Controls.Add(this.labelBrightness);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 316);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(484, 45);
            this.panelBottom.TabIndex = 1;
            // 
            // labelBrightness
            // 
            this.labelBrightness.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelBrightness.Location = new System.Drawing.Point(0, 0);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(70, 45);
            this.labelBrightness.TabIndex = 0;
            this.labelBrightness.Text = "Brightness";
            this.labelBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarBrightness.Location = new System.Drawing.Point(70, 0);
            this.trackBarBrightness.Maximum = 100;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(414, 45);
            this.trackBarBrightness.TabIndex = 1;
            this.trackBarBrightness.TickFrequency = 10;
            this.trackBarBrightness.Value = 100;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
            // 
            // FormPreviewPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.glControl1);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormPreviewPlay";
            this.SaveLocationID = "FormPreviewPlay";
            this.Text = "Preview Playback";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPreviewPlay_FormClosing);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
