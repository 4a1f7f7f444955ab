namespace ZenriVel.PixelEditor
{
    partial class FormXlightsImport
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonChooseFile = new System.Windows.Forms.Button();
            this.pE_GroupBox1 = new ZenriVel.PixelEditor.Controls.PE_GroupBox();
            this.pE_GroupBox2 = new ZenriVel.PixelEditor.Controls.PE_GroupBox();
            this.pE_GroupBox3 = new ZenriVel.PixelEditor.Controls.PE_GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelFilename = new System.Windows.Forms.Label();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pE_GroupBox1.SuspendLayout();
            this.pE_GroupBox2.SuspendLayout();
            this.pE_GroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonImport
            // 
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonImport.Enabled = false;
            this.buttonImport.Location = new System.Drawing.Point(17, 19);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.TabIndex = 0;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(315, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonChooseFile
            // 
            this.buttonChooseFile.Location = new System.Drawing.Point(17, 19);
            this.buttonChooseFile.Name = "buttonChooseFile";
            this.buttonChooseFile.Size = new System.Drawing.Size(75, 23);
            this.buttonChooseFile.TabIndex = 5;
            this.buttonChooseFile.Text = "Choose File";
            this.buttonChooseFile.UseVisualStyleBackColor = true;
            this.buttonChooseFile.Click += new System.EventHandler(this.buttonChooseFile_Click);
            // 
            // pE_GroupBox1
            // 
            this.pE_GroupBox1.BorderColor = System.Drawing.Color.Black;
            this.pE_GroupBox1.Controls.Add(this.labelFilename);
            this.pE_GroupBox1.Controls.Add(this.buttonChooseFile);
            this.pE_GroupBox1.Location = new System.Drawing.Point(12, 12);
            this.pE_GroupBox1.Name = "pE_GroupBox1";
            this.pE_GroupBox1.Size = new System.Drawing.Size(408, 57);
            this.pE_GroupBox1.TabIndex = 6;
            this.pE_GroupBox1.TabStop = false;
            this.pE_GroupBox1.Text = "Step 1";
            // 
            // pE_GroupBox2
            // 
            this.pE_GroupBox2.BorderColor = System.Drawing.Color.Black;
            this.pE_GroupBox2.Controls.Add(this.dataGridView1);
            this.pE_GroupBox2.Location = new System.Drawing.Point(12, 85);
            this.pE_GroupBox2.Name = "pE_GroupBox2";
            this.pE_GroupBox2.Size = new System.Drawing.Size(408, 188);
            this.pE_GroupBox2.TabIndex = 7;
            this.pE_GroupBox2.TabStop = false;
            this.pE_GroupBox2.Text = "Step 2";
            // 
            // pE_GroupBox3
            // 
            this.pE_GroupBox3.BorderColor = System.Drawing.Color.Black;
            this.pE_GroupBox3.Controls.Add(this.buttonImport);
            this.pE_GroupBox3.Controls.Add(this.buttonCancel);
            this.pE_GroupBox3.Location = new System.Drawing.Point(12, 289);
            this.pE_GroupBox3.Name = "pE_GroupBox3";
            this.pE_GroupBox3.Size = new System.Drawing.Size(408, 56);
            this.pE_GroupBox3.TabIndex = 8;
            this.pE_GroupBox3.TabStop = false;
            this.pE_GroupBox3.Text = "Step 3";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView1.Location = new System.Drawing.Point(17, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(373, 141);
            this.dataGridView1.TabIndex = 0;
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(113, 24);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(85, 13);
            this.labelFilename.TabIndex = 6;
            this.labelFilename.Text = "No File Selected";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "xLights Model";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Pixel Editor Prop";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // FormXlightsImport
            // 
            this.AcceptButton = this.buttonImport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(438, 358);
            this.ControlBox = false;
            this.Controls.Add(this.pE_GroupBox3);
            this.Controls.Add(this.pE_GroupBox2);
            this.Controls.Add(this.pE_GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormXlightsImport";
            this.Text = "xLights Import";
            this.pE_GroupBox1.ResumeLayout(false);
            this.pE_GroupBox1.PerformLayout();
            this.pE_GroupBox2.ResumeLayout(false);
            this.pE_GroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonChooseFile;
        private Controls.PE_GroupBox pE_GroupBox1;
        private Controls.PE_GroupBox pE_GroupBox2;
        private Controls.PE_GroupBox pE_GroupBox3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelFilename;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
    }
}
