namespace ZenriVel.PixelEditor
{
    partial class FormSEChannelMigration
    {
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.ListView listViewProps;
        private System.Windows.Forms.ColumnHeader columnHeaderProp;
        private System.Windows.Forms.ColumnHeader columnHeaderFound;
        private System.Windows.Forms.ColumnHeader columnHeaderEffects;
        private System.Windows.Forms.ColumnHeader columnHeaderMissing;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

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
            this.labelPrompt = new System.Windows.Forms.Label();
            this.listViewProps = new System.Windows.Forms.ListView();
            this.columnHeaderProp = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFound = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEffects = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMissing = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 9);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(400, 13);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "Check the props whose Sequence Editor channel data is to become Pixel Editor effects:";
            // 
            // listViewProps
            // 
            this.listViewProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewProps.CheckBoxes = true;
            this.listViewProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProp,
            this.columnHeaderFound,
            this.columnHeaderEffects,
            this.columnHeaderMissing});
            this.listViewProps.FullRowSelect = true;
            this.listViewProps.Location = new System.Drawing.Point(15, 30);
            this.listViewProps.Name = "listViewProps";
            this.listViewProps.Size = new System.Drawing.Size(557, 260);
            this.listViewProps.TabIndex = 1;
            this.listViewProps.UseCompatibleStateImageBehavior = false;
            this.listViewProps.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProp
            // 
            this.columnHeaderProp.Text = "Prop";
            this.columnHeaderProp.Width = 160;
            // 
            // columnHeaderFound
            // 
            this.columnHeaderFound.Text = "Channels Found";
            this.columnHeaderFound.Width = 95;
            // 
            // columnHeaderEffects
            // 
            this.columnHeaderEffects.Text = "Effects";
            this.columnHeaderEffects.Width = 60;
            // 
            // columnHeaderMissing
            // 
            this.columnHeaderMissing.Text = "Channels Not Found";
            this.columnHeaderMissing.Width = 220;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(416, 301);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 301);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSEChannelMigration
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 336);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewProps);
            this.Controls.Add(this.labelPrompt);
            this.MinimizeBox = false;
            this.Name = "FormSEChannelMigration";
            this.ShowInTaskbar = false;
            this.Text = "Import From Sequence Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
