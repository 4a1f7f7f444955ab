namespace ZenriVel.PixelEditor
{
    partial class FormPropLayout
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxLayout;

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
            this.textBoxLayout = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLayout
            // 
            this.textBoxLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLayout.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textBoxLayout.Location = new System.Drawing.Point(0, 0);
            this.textBoxLayout.Multiline = true;
            this.textBoxLayout.Name = "textBoxLayout";
            this.textBoxLayout.ReadOnly = true;
            this.textBoxLayout.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLayout.Size = new System.Drawing.Size(584, 411);
            this.textBoxLayout.TabIndex = 0;
            this.textBoxLayout.WordWrap = false;
            // 
            // FormPropLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 411);
            this.Controls.Add(this.textBoxLayout);
            this.Name = "FormPropLayout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prop Channel Layout";
            this.Load += new System.EventHandler(this.FormPropLayout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
