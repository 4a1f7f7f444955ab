namespace ZenriVel.PixelEditor
{
    partial class FormPropGroup
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.Button buttonSave;
        private global::System.Windows.Forms.Button buttonCancel;
        private global::System.Windows.Forms.RadioButton radioButtonV;
        private global::System.Windows.Forms.RadioButton radioButtonH;
        private global::System.Windows.Forms.CheckedListBox checkedListBox1;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.TextBox textBoxName;
        private global::System.Windows.Forms.Button buttonUp;
        private global::System.Windows.Forms.Button buttonDown;
        private global::System.Windows.Forms.Label labelOrdering;
        private global::System.Windows.Forms.RadioButton radioButtonPreview;
        private global::System.Windows.Forms.TrackBar trackBarPreviewRes;
        private global::System.Windows.Forms.Label labelHiRes;
        private global::System.Windows.Forms.Label labelLoRes;
        private global::System.Windows.Forms.Button buttonSelectAll;
        private global::System.Windows.Forms.Button buttonClearAll;
        private global::System.Windows.Forms.Label label3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::ZenriVel.PixelEditor.Controls.PE_GroupBox pE_GroupBox1;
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
            this.label1 = new global::System.Windows.Forms.Label();
            this.buttonSave = new global::System.Windows.Forms.Button();
            this.buttonCancel = new global::System.Windows.Forms.Button();
            this.radioButtonPreview = new global::System.Windows.Forms.RadioButton();
            this.radioButtonV = new global::System.Windows.Forms.RadioButton();
            this.radioButtonH = new global::System.Windows.Forms.RadioButton();
            this.checkedListBox1 = new global::System.Windows.Forms.CheckedListBox();
            this.label2 = new global::System.Windows.Forms.Label();
            this.textBoxName = new global::System.Windows.Forms.TextBox();
            this.buttonUp = new global::System.Windows.Forms.Button();
            this.buttonDown = new global::System.Windows.Forms.Button();
            this.labelOrdering = new global::System.Windows.Forms.Label();
            this.trackBarPreviewRes = new global::System.Windows.Forms.TrackBar();
            this.labelHiRes = new global::System.Windows.Forms.Label();
            this.labelLoRes = new global::System.Windows.Forms.Label();
            this.buttonSelectAll = new global::System.Windows.Forms.Button();
            this.buttonClearAll = new global::System.Windows.Forms.Button();
            this.label3 = new global::System.Windows.Forms.Label();
            this.pE_GroupBox1 = new global::ZenriVel.PixelEditor.Controls.PE_GroupBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.trackBarPreviewRes)).BeginInit();
            this.pE_GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(12, 63);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(98, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Items In The Group";
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new global::System.Drawing.Point(53, 371);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new global::System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new global::System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new global::System.Drawing.Point(191, 371);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new global::System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // radioButtonPreview
            // 
            this.radioButtonPreview.AutoSize = true;
            this.radioButtonPreview.Location = new global::System.Drawing.Point(6, 56);
            this.radioButtonPreview.Name = "radioButtonPreview";
            this.radioButtonPreview.Size = new global::System.Drawing.Size(85, 17);
            this.radioButtonPreview.TabIndex = 2;
            this.radioButtonPreview.TabStop = true;
            this.radioButtonPreview.Text = "Use Preview";
            this.radioButtonPreview.UseVisualStyleBackColor = true;
            this.radioButtonPreview.Click += new global::System.EventHandler(this.radioButtonPreview_Click);
            // 
            // radioButtonV
            // 
            this.radioButtonV.AutoSize = true;
            this.radioButtonV.Location = new global::System.Drawing.Point(6, 33);
            this.radioButtonV.Name = "radioButtonV";
            this.radioButtonV.Size = new global::System.Drawing.Size(91, 17);
            this.radioButtonV.TabIndex = 1;
            this.radioButtonV.Text = "Vertical Stack";
            this.radioButtonV.UseVisualStyleBackColor = true;
            this.radioButtonV.Click += new global::System.EventHandler(this.radioButtonV_Click);
            // 
            // radioButtonH
            // 
            this.radioButtonH.AutoSize = true;
            this.radioButtonH.Checked = true;
            this.radioButtonH.Location = new global::System.Drawing.Point(6, 10);
            this.radioButtonH.Name = "radioButtonH";
            this.radioButtonH.Size = new global::System.Drawing.Size(103, 17);
            this.radioButtonH.TabIndex = 0;
            this.radioButtonH.TabStop = true;
            this.radioButtonH.Text = "Horizontal Stack";
            this.radioButtonH.UseVisualStyleBackColor = true;
            this.radioButtonH.Click += new global::System.EventHandler(this.radioButtonH_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new global::System.Drawing.Point(12, 79);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new global::System.Drawing.Size(137, 244);
            this.checkedListBox1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(67, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Group Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new global::System.Drawing.Point(85, 22);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new global::System.Drawing.Size(200, 20);
            this.textBoxName.TabIndex = 7;
            // 
            // buttonUp
            // 
            this.buttonUp.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUp.Image = global::ZenriVel.PixelEditor.Properties.Resources.UpArrow;
            this.buttonUp.Location = new global::System.Drawing.Point(155, 266);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new global::System.Drawing.Size(20, 25);
            this.buttonUp.TabIndex = 17;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new global::System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDown.Image = global::ZenriVel.PixelEditor.Properties.Resources.DownArrow;
            this.buttonDown.Location = new global::System.Drawing.Point(155, 297);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new global::System.Drawing.Size(20, 25);
            this.buttonDown.TabIndex = 18;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new global::System.EventHandler(this.buttonDown_Click);
            // 
            // labelOrdering
            // 
            this.labelOrdering.AutoSize = true;
            this.labelOrdering.Location = new global::System.Drawing.Point(190, 266);
            this.labelOrdering.Name = "labelOrdering";
            this.labelOrdering.Size = new global::System.Drawing.Size(69, 13);
            this.labelOrdering.TabIndex = 19;
            this.labelOrdering.Text = "labelOrdering";
            // 
            // trackBarPreviewRes
            // 
            this.trackBarPreviewRes.Location = new global::System.Drawing.Point(78, 79);
            this.trackBarPreviewRes.Minimum = 1;
            this.trackBarPreviewRes.Name = "trackBarPreviewRes";
            this.trackBarPreviewRes.Orientation = global::System.Windows.Forms.Orientation.Vertical;
            this.trackBarPreviewRes.Size = new global::System.Drawing.Size(45, 87);
            this.trackBarPreviewRes.TabIndex = 3;
            this.trackBarPreviewRes.Value = 1;
            // 
            // labelHiRes
            // 
            this.labelHiRes.AutoSize = true;
            this.labelHiRes.Location = new global::System.Drawing.Point(25, 79);
            this.labelHiRes.Name = "labelHiRes";
            this.labelHiRes.Size = new global::System.Drawing.Size(51, 26);
            this.labelHiRes.TabIndex = 5;
            this.labelHiRes.Text = "High Res\r\n(slower)";
            // 
            // labelLoRes
            // 
            this.labelLoRes.AutoSize = true;
            this.labelLoRes.Location = new global::System.Drawing.Point(27, 140);
            this.labelLoRes.Name = "labelLoRes";
            this.labelLoRes.Size = new global::System.Drawing.Size(49, 26);
            this.labelLoRes.TabIndex = 6;
            this.labelLoRes.Text = "Low Res\r\n(faster)";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new global::System.Drawing.Point(12, 328);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new global::System.Drawing.Size(75, 23);
            this.buttonSelectAll.TabIndex = 20;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new global::System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new global::System.Drawing.Point(93, 328);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new global::System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 21;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new global::System.EventHandler(this.buttonClearAll_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new global::System.Drawing.Point(174, 63);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(67, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Arrangement";
            // 
            // pE_GroupBox1
            // 
            this.pE_GroupBox1.BorderColor = global::System.Drawing.Color.Black;
            this.pE_GroupBox1.Controls.Add(this.labelLoRes);
            this.pE_GroupBox1.Controls.Add(this.radioButtonPreview);
            this.pE_GroupBox1.Controls.Add(this.labelHiRes);
            this.pE_GroupBox1.Controls.Add(this.radioButtonH);
            this.pE_GroupBox1.Controls.Add(this.trackBarPreviewRes);
            this.pE_GroupBox1.Controls.Add(this.radioButtonV);
            this.pE_GroupBox1.Location = new global::System.Drawing.Point(171, 79);
            this.pE_GroupBox1.Name = "pE_GroupBox1";
            this.pE_GroupBox1.Size = new global::System.Drawing.Size(130, 175);
            this.pE_GroupBox1.TabIndex = 23;
            this.pE_GroupBox1.TabStop = false;
            // 
            // FormPropGroup
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new global::System.Drawing.Size(318, 404);
            this.ControlBox = false;
            this.Controls.Add(this.pE_GroupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.labelOrdering);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormPropGroup";
            this.Text = "Create a Group of Props";
            this.Load += new global::System.EventHandler(this.FormPropGroup_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.trackBarPreviewRes)).EndInit();
            this.pE_GroupBox1.ResumeLayout(false);
            this.pE_GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
