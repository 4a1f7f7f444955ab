namespace ZenriVel.PixelEditor
{
    partial class FormEffectGenerator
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Favorites");
            this.glControlLeft = new OpenTK.GLControl();
            this.glControlMix = new OpenTK.GLControl();
            this.glControlRight = new OpenTK.GLControl();
            this.effectSettingsLeft = new ZenriVel.PixelEditor.Controls.PE_EffectSettings_Control();
            this.effectSettingsRight = new ZenriVel.PixelEditor.Controls.PE_EffectSettings_Control();
            this.labelInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxProps = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxMixType = new System.Windows.Forms.ComboBox();
            this.buttonSwap = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.trackBarMixPercent = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.trackBarSparkle = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxBrightnessMode = new System.Windows.Forms.ComboBox();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarBulbSize = new System.Windows.Forms.TrackBar();
            this.groupBoxFavorites = new System.Windows.Forms.GroupBox();
            this.treeViewFavorites = new System.Windows.Forms.TreeView();
            this.buttonFavSave = new System.Windows.Forms.Button();
            this.buttonFavDelete = new System.Windows.Forms.Button();
            this.buttonFavNewFolder = new System.Windows.Forms.Button();
            this.buttonFavRename = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMixPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSparkle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBulbSize)).BeginInit();
            this.groupBoxFavorites.SuspendLayout();
            this.SuspendLayout();
            // 
            // glControlLeft
            // 
            this.glControlLeft.BackColor = System.Drawing.Color.Black;
            this.glControlLeft.Location = new System.Drawing.Point(6, 6);
            this.glControlLeft.Name = "glControlLeft";
            this.glControlLeft.Size = new System.Drawing.Size(349, 260);
            this.glControlLeft.TabIndex = 0;
            this.glControlLeft.TabStop = false;
            this.glControlLeft.VSync = false;
            this.glControlLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            // 
            // glControlMix
            // 
            this.glControlMix.BackColor = System.Drawing.Color.Black;
            this.glControlMix.Location = new System.Drawing.Point(363, 6);
            this.glControlMix.Name = "glControlMix";
            this.glControlMix.Size = new System.Drawing.Size(340, 260);
            this.glControlMix.TabIndex = 1;
            this.glControlMix.TabStop = false;
            this.glControlMix.VSync = false;
            this.glControlMix.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            // 
            // glControlRight
            // 
            this.glControlRight.BackColor = System.Drawing.Color.Black;
            this.glControlRight.Location = new System.Drawing.Point(711, 6);
            this.glControlRight.Name = "glControlRight";
            this.glControlRight.Size = new System.Drawing.Size(349, 260);
            this.glControlRight.TabIndex = 2;
            this.glControlRight.TabStop = false;
            this.glControlRight.VSync = false;
            this.glControlRight.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            // 
            // effectSettingsLeft
            // 
            this.effectSettingsLeft.Location = new System.Drawing.Point(6, 272);
            this.effectSettingsLeft.Name = "effectSettingsLeft";
            this.effectSettingsLeft.Size = new System.Drawing.Size(349, 470);
            this.effectSettingsLeft.TabIndex = 3;
            // 
            // effectSettingsRight
            // 
            this.effectSettingsRight.Location = new System.Drawing.Point(711, 272);
            this.effectSettingsRight.Name = "effectSettingsRight";
            this.effectSettingsRight.Size = new System.Drawing.Size(349, 470);
            this.effectSettingsRight.TabIndex = 5;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(363, 272);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(340, 26);
            this.labelInfo.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(363, 304);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Prop:";
            // 
            // comboBoxProps
            // 
            this.comboBoxProps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProps.Location = new System.Drawing.Point(428, 301);
            this.comboBoxProps.Name = "comboBoxProps";
            this.comboBoxProps.Size = new System.Drawing.Size(275, 21);
            this.comboBoxProps.TabIndex = 8;
            this.comboBoxProps.SelectedIndexChanged += new System.EventHandler(this.comboBoxProps_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(363, 332);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Mix:";
            // 
            // comboBoxMixType
            // 
            this.comboBoxMixType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMixType.Location = new System.Drawing.Point(428, 329);
            this.comboBoxMixType.Name = "comboBoxMixType";
            this.comboBoxMixType.Size = new System.Drawing.Size(200, 21);
            this.comboBoxMixType.TabIndex = 10;
            this.comboBoxMixType.SelectionChangeCommitted += new System.EventHandler(this.comboBoxMixType_SelectionChangeCommitted);
            // 
            // buttonSwap
            // 
            this.buttonSwap.Location = new System.Drawing.Point(628, 328);
            this.buttonSwap.Name = "buttonSwap";
            this.buttonSwap.Size = new System.Drawing.Size(75, 23);
            this.buttonSwap.TabIndex = 11;
            this.buttonSwap.Text = "<>";
            this.buttonSwap.UseVisualStyleBackColor = true;
            this.buttonSwap.Click += new System.EventHandler(this.buttonSwap_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(363, 362);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Strength:";
            // 
            // trackBarMixPercent
            // 
            this.trackBarMixPercent.Location = new System.Drawing.Point(428, 356);
            this.trackBarMixPercent.Maximum = 100;
            this.trackBarMixPercent.Name = "trackBarMixPercent";
            this.trackBarMixPercent.Size = new System.Drawing.Size(275, 45);
            this.trackBarMixPercent.TabIndex = 13;
            this.trackBarMixPercent.TickFrequency = 10;
            this.trackBarMixPercent.Scroll += new System.EventHandler(this.trackBarMixPercent_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(363, 410);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Sparkle:";
            // 
            // trackBarSparkle
            // 
            this.trackBarSparkle.Location = new System.Drawing.Point(428, 404);
            this.trackBarSparkle.Maximum = 100;
            this.trackBarSparkle.Name = "trackBarSparkle";
            this.trackBarSparkle.Size = new System.Drawing.Size(275, 45);
            this.trackBarSparkle.TabIndex = 15;
            this.trackBarSparkle.TickFrequency = 10;
            this.trackBarSparkle.Scroll += new System.EventHandler(this.trackBarSparkle_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(363, 458);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Brightness:";
            // 
            // comboBoxBrightnessMode
            // 
            this.comboBoxBrightnessMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBrightnessMode.Location = new System.Drawing.Point(428, 455);
            this.comboBoxBrightnessMode.Name = "comboBoxBrightnessMode";
            this.comboBoxBrightnessMode.Size = new System.Drawing.Size(120, 21);
            this.comboBoxBrightnessMode.TabIndex = 17;
            this.comboBoxBrightnessMode.SelectionChangeCommitted += new System.EventHandler(this.comboBoxBrightnessMode_SelectionChangeCommitted);
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Location = new System.Drawing.Point(553, 452);
            this.trackBarBrightness.Maximum = 20;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(150, 45);
            this.trackBarBrightness.TabIndex = 18;
            this.trackBarBrightness.TickFrequency = 2;
            this.trackBarBrightness.Scroll += new System.EventHandler(this.trackBarBrightness_Scroll);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(363, 502);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(75, 23);
            this.buttonRestart.TabIndex = 19;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(448, 507);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Bulb size:";
            // 
            // trackBarBulbSize
            // 
            this.trackBarBulbSize.Location = new System.Drawing.Point(508, 500);
            this.trackBarBulbSize.Maximum = 100;
            this.trackBarBulbSize.Name = "trackBarBulbSize";
            this.trackBarBulbSize.Size = new System.Drawing.Size(195, 45);
            this.trackBarBulbSize.TabIndex = 21;
            this.trackBarBulbSize.TickFrequency = 10;
            this.trackBarBulbSize.Scroll += new System.EventHandler(this.trackBarBulbSize_Scroll);
            // 
            // groupBoxFavorites
            // 
            this.groupBoxFavorites.Controls.Add(this.treeViewFavorites);
            this.groupBoxFavorites.Controls.Add(this.buttonFavSave);
            this.groupBoxFavorites.Controls.Add(this.buttonFavDelete);
            this.groupBoxFavorites.Controls.Add(this.buttonFavNewFolder);
            this.groupBoxFavorites.Controls.Add(this.buttonFavRename);
            this.groupBoxFavorites.Location = new System.Drawing.Point(363, 550);
            this.groupBoxFavorites.Name = "groupBoxFavorites";
            this.groupBoxFavorites.Size = new System.Drawing.Size(340, 192);
            this.groupBoxFavorites.TabIndex = 22;
            this.groupBoxFavorites.TabStop = false;
            this.groupBoxFavorites.Text = "Favorite Effects";
            // 
            // treeViewFavorites
            // 
            this.treeViewFavorites.AllowDrop = true;
            this.treeViewFavorites.HideSelection = false;
            this.treeViewFavorites.LabelEdit = true;
            this.treeViewFavorites.Location = new System.Drawing.Point(6, 19);
            this.treeViewFavorites.Name = "treeViewFavorites";
            treeNode1.Name = "NodeFavorites";
            treeNode1.Text = "Favorites";
            this.treeViewFavorites.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeViewFavorites.Size = new System.Drawing.Size(240, 165);
            this.treeViewFavorites.TabIndex = 0;
            this.treeViewFavorites.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFavorites_BeforeLabelEdit);
            this.treeViewFavorites.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFavorites_AfterLabelEdit);
            this.treeViewFavorites.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFavorites_ItemDrag);
            this.treeViewFavorites.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFavorites_AfterSelect);
            this.treeViewFavorites.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFavorites_DragDrop);
            this.treeViewFavorites.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFavorites_DragOver);
            // 
            // buttonFavSave
            // 
            this.buttonFavSave.Location = new System.Drawing.Point(252, 19);
            this.buttonFavSave.Name = "buttonFavSave";
            this.buttonFavSave.Size = new System.Drawing.Size(82, 23);
            this.buttonFavSave.TabIndex = 1;
            this.buttonFavSave.Text = "Save";
            this.buttonFavSave.UseVisualStyleBackColor = true;
            this.buttonFavSave.Click += new System.EventHandler(this.buttonFavSave_Click);
            // 
            // buttonFavDelete
            // 
            this.buttonFavDelete.Location = new System.Drawing.Point(252, 48);
            this.buttonFavDelete.Name = "buttonFavDelete";
            this.buttonFavDelete.Size = new System.Drawing.Size(82, 23);
            this.buttonFavDelete.TabIndex = 2;
            this.buttonFavDelete.Text = "Delete";
            this.buttonFavDelete.UseVisualStyleBackColor = true;
            this.buttonFavDelete.Click += new System.EventHandler(this.buttonFavDelete_Click);
            // 
            // buttonFavNewFolder
            // 
            this.buttonFavNewFolder.Location = new System.Drawing.Point(252, 77);
            this.buttonFavNewFolder.Name = "buttonFavNewFolder";
            this.buttonFavNewFolder.Size = new System.Drawing.Size(82, 23);
            this.buttonFavNewFolder.TabIndex = 3;
            this.buttonFavNewFolder.Text = "New Folder";
            this.buttonFavNewFolder.UseVisualStyleBackColor = true;
            this.buttonFavNewFolder.Click += new System.EventHandler(this.buttonFavNewFolder_Click);
            // 
            // buttonFavRename
            // 
            this.buttonFavRename.Location = new System.Drawing.Point(252, 106);
            this.buttonFavRename.Name = "buttonFavRename";
            this.buttonFavRename.Size = new System.Drawing.Size(82, 23);
            this.buttonFavRename.TabIndex = 4;
            this.buttonFavRename.Text = "Rename";
            this.buttonFavRename.UseVisualStyleBackColor = true;
            this.buttonFavRename.Click += new System.EventHandler(this.buttonFavRename_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(904, 750);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 23;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(985, 750);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormEffectGenerator
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1066, 782);
            this.Controls.Add(this.glControlLeft);
            this.Controls.Add(this.glControlMix);
            this.Controls.Add(this.glControlRight);
            this.Controls.Add(this.effectSettingsLeft);
            this.Controls.Add(this.effectSettingsRight);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxProps);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxMixType);
            this.Controls.Add(this.buttonSwap);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trackBarMixPercent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.trackBarSparkle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxBrightnessMode);
            this.Controls.Add(this.trackBarBrightness);
            this.Controls.Add(this.buttonRestart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.trackBarBulbSize);
            this.Controls.Add(this.groupBoxFavorites);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEffectGenerator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Effect Generator";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMixPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSparkle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBulbSize)).EndInit();
            this.groupBoxFavorites.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OpenTK.GLControl glControlLeft;
        private OpenTK.GLControl glControlMix;
        private OpenTK.GLControl glControlRight;
        private ZenriVel.PixelEditor.Controls.PE_EffectSettings_Control effectSettingsLeft;
        private ZenriVel.PixelEditor.Controls.PE_EffectSettings_Control effectSettingsRight;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxProps;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxMixType;
        private System.Windows.Forms.Button buttonSwap;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trackBarMixPercent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar trackBarSparkle;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxBrightnessMode;
        private System.Windows.Forms.TrackBar trackBarBrightness;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar trackBarBulbSize;
        private System.Windows.Forms.GroupBox groupBoxFavorites;
        private System.Windows.Forms.TreeView treeViewFavorites;
        private System.Windows.Forms.Button buttonFavSave;
        private System.Windows.Forms.Button buttonFavDelete;
        private System.Windows.Forms.Button buttonFavNewFolder;
        private System.Windows.Forms.Button buttonFavRename;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
