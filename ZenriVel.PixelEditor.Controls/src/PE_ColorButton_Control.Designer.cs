namespace ZenriVel.PixelEditor.Controls
{
    partial class PE_ColorButton_Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.panelStart = new System.Windows.Forms.Panel();
            this.panelEnd = new System.Windows.Forms.Panel();
            this.panelStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Location = new System.Drawing.Point(3, 6);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(15, 14);
            this.checkBoxActive.TabIndex = 0;
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // panelStart
            // 
            this.panelStart.BackColor = System.Drawing.Color.White;
            this.panelStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStart.Controls.Add(this.panelEnd);
            this.panelStart.Location = new System.Drawing.Point(21, 3);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(26, 20);
            this.panelStart.TabIndex = 1;
            this.panelStart.Click += new System.EventHandler(this.panelColor_Click);
            // 
            // panelEnd
            // 
            this.panelEnd.BackColor = System.Drawing.Color.White;
            this.panelEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEnd.Location = new System.Drawing.Point(12, 0);
            this.panelEnd.Name = "panelEnd";
            this.panelEnd.Size = new System.Drawing.Size(12, 18);
            this.panelEnd.TabIndex = 0;
            this.panelEnd.Click += new System.EventHandler(this.panelColor_Click);
            // 
            // PE_ColorButton_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.panelStart);
            this.Name = "PE_ColorButton_Control";
            this.Size = new System.Drawing.Size(50, 26);
            this.panelStart.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Panel panelEnd;
    }
}
