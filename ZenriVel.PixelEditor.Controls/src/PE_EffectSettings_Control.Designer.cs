namespace ZenriVel.PixelEditor.Controls
{
    partial class PE_EffectSettings_Control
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PE_EffectSettings_Control));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxEffectName = new System.Windows.Forms.ComboBox();
            this.toolStripPalette = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripDropDownButtonPaletteAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managePalettesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonPaletteMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.unicolorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startEndColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanelPalette = new System.Windows.Forms.FlowLayoutPanel();
            this.ColorButton0 = new PE_ColorButton_Control();
            this.ColorButton1 = new PE_ColorButton_Control();
            this.ColorButton2 = new PE_ColorButton_Control();
            this.ColorButton3 = new PE_ColorButton_Control();
            this.ColorButton4 = new PE_ColorButton_Control();
            this.ColorButton5 = new PE_ColorButton_Control();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStripPalette.SuspendLayout();
            this.flowLayoutPanelPalette.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelPalette, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(349, 336);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.comboBoxEffectName);
            this.flowLayoutPanel1.Controls.Add(this.toolStripPalette);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(349, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // comboBoxEffectName
            // 
            this.comboBoxEffectName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEffectName.FormattingEnabled = true;
            this.comboBoxEffectName.Location = new System.Drawing.Point(3, 3);
            this.comboBoxEffectName.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
            this.comboBoxEffectName.Name = "comboBoxEffectName";
            this.comboBoxEffectName.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEffectName.Sorted = true;
            this.comboBoxEffectName.TabIndex = 1;
            this.comboBoxEffectName.SelectionChangeCommitted += new System.EventHandler(this.comboBoxEffectName_SelectionChangeCommitted);
            // 
            // toolStripPalette
            // 
            this.toolStripPalette.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPalette.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripDropDownButtonPaletteAction,
            this.toolStripDropDownButtonPaletteMode});
            this.toolStripPalette.Location = new System.Drawing.Point(139, 0);
            this.toolStripPalette.Name = "toolStripPalette";
            this.toolStripPalette.Size = new System.Drawing.Size(160, 25);
            this.toolStripPalette.TabIndex = 2;
            this.toolStripPalette.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(46, 22);
            this.toolStripLabel1.Text = "Palette:";
            // 
            // toolStripDropDownButtonPaletteAction
            // 
            this.toolStripDropDownButtonPaletteAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonPaletteAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.managePalettesToolStripMenuItem});
            this.toolStripDropDownButtonPaletteAction.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonPaletteAction.Image")));
            this.toolStripDropDownButtonPaletteAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonPaletteAction.Name = "toolStripDropDownButtonPaletteAction";
            this.toolStripDropDownButtonPaletteAction.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButtonPaletteAction.ToolTipText = "Palette Favorites";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.loadToolStripMenuItem.Text = "Load Palette";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.saveToolStripMenuItem.Text = "Save Palette";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // managePalettesToolStripMenuItem
            // 
            this.managePalettesToolStripMenuItem.Name = "managePalettesToolStripMenuItem";
            this.managePalettesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.managePalettesToolStripMenuItem.Text = "Manage Palettes";
            this.managePalettesToolStripMenuItem.Click += new System.EventHandler(this.managePalettesToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonPaletteMode
            // 
            this.toolStripDropDownButtonPaletteMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonPaletteMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unicolorToolStripMenuItem,
            this.startEndColorsToolStripMenuItem});
            this.toolStripDropDownButtonPaletteMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonPaletteMode.Image")));
            this.toolStripDropDownButtonPaletteMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonPaletteMode.Name = "toolStripDropDownButtonPaletteMode";
            this.toolStripDropDownButtonPaletteMode.Size = new System.Drawing.Size(51, 22);
            this.toolStripDropDownButtonPaletteMode.Text = "Mode";
            this.toolStripDropDownButtonPaletteMode.ToolTipText = "Palette Mode";
            // 
            // unicolorToolStripMenuItem
            // 
            this.unicolorToolStripMenuItem.Checked = true;
            this.unicolorToolStripMenuItem.CheckOnClick = true;
            this.unicolorToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.unicolorToolStripMenuItem.Name = "unicolorToolStripMenuItem";
            this.unicolorToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.unicolorToolStripMenuItem.Text = "Unicolor";
            this.unicolorToolStripMenuItem.Click += new System.EventHandler(this.unicolorToolStripMenuItem_Click);
            // 
            // startEndColorsToolStripMenuItem
            // 
            this.startEndColorsToolStripMenuItem.CheckOnClick = true;
            this.startEndColorsToolStripMenuItem.Name = "startEndColorsToolStripMenuItem";
            this.startEndColorsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.startEndColorsToolStripMenuItem.Text = "Start/End Colors";
            this.startEndColorsToolStripMenuItem.Click += new System.EventHandler(this.startEndColorsToolStripMenuItem_Click);
            // 
            // flowLayoutPanelPalette
            // 
            this.flowLayoutPanelPalette.AllowDrop = true;
            this.flowLayoutPanelPalette.AutoSize = true;
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton0);
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton1);
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton2);
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton3);
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton4);
            this.flowLayoutPanelPalette.Controls.Add(this.ColorButton5);
            this.flowLayoutPanelPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPalette.Location = new System.Drawing.Point(0, 30);
            this.flowLayoutPanelPalette.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelPalette.Name = "flowLayoutPanelPalette";
            this.flowLayoutPanelPalette.Size = new System.Drawing.Size(349, 34);
            this.flowLayoutPanelPalette.TabIndex = 1;
            this.flowLayoutPanelPalette.DragDrop += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanelPalette_DragDrop);
            this.flowLayoutPanelPalette.DragEnter += new System.Windows.Forms.DragEventHandler(this.flowLayoutPanelPalette_DragEnter);
            // 
            // ColorButton0
            // 
            this.ColorButton0.AutoSize = true;
            this.ColorButton0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton0.ButtonEndColor = System.Drawing.Color.Red;
            this.ColorButton0.ButtonStartColor = System.Drawing.Color.Red;
            this.ColorButton0.Checked = true;
            this.ColorButton0.Location = new System.Drawing.Point(3, 3);
            this.ColorButton0.Name = "ColorButton0";
            this.ColorButton0.ShowSplitColors = true;
            this.ColorButton0.Size = new System.Drawing.Size(52, 28);
            this.ColorButton0.TabIndex = 0;
            this.ColorButton0.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // ColorButton1
            // 
            this.ColorButton1.AutoSize = true;
            this.ColorButton1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton1.ButtonEndColor = System.Drawing.Color.Lime;
            this.ColorButton1.ButtonStartColor = System.Drawing.Color.Lime;
            this.ColorButton1.Checked = true;
            this.ColorButton1.Location = new System.Drawing.Point(61, 3);
            this.ColorButton1.Name = "ColorButton1";
            this.ColorButton1.ShowSplitColors = true;
            this.ColorButton1.Size = new System.Drawing.Size(52, 28);
            this.ColorButton1.TabIndex = 1;
            this.ColorButton1.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // ColorButton2
            // 
            this.ColorButton2.AutoSize = true;
            this.ColorButton2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton2.ButtonEndColor = System.Drawing.Color.Blue;
            this.ColorButton2.ButtonStartColor = System.Drawing.Color.Blue;
            this.ColorButton2.Checked = false;
            this.ColorButton2.Location = new System.Drawing.Point(119, 3);
            this.ColorButton2.Name = "ColorButton2";
            this.ColorButton2.ShowSplitColors = true;
            this.ColorButton2.Size = new System.Drawing.Size(52, 28);
            this.ColorButton2.TabIndex = 2;
            this.ColorButton2.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // ColorButton3
            // 
            this.ColorButton3.AutoSize = true;
            this.ColorButton3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton3.ButtonEndColor = System.Drawing.Color.Yellow;
            this.ColorButton3.ButtonStartColor = System.Drawing.Color.Yellow;
            this.ColorButton3.Checked = false;
            this.ColorButton3.Location = new System.Drawing.Point(177, 3);
            this.ColorButton3.Name = "ColorButton3";
            this.ColorButton3.ShowSplitColors = true;
            this.ColorButton3.Size = new System.Drawing.Size(52, 28);
            this.ColorButton3.TabIndex = 3;
            this.ColorButton3.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // ColorButton4
            // 
            this.ColorButton4.AutoSize = true;
            this.ColorButton4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton4.ButtonEndColor = System.Drawing.Color.White;
            this.ColorButton4.ButtonStartColor = System.Drawing.Color.White;
            this.ColorButton4.Checked = false;
            this.ColorButton4.Location = new System.Drawing.Point(235, 3);
            this.ColorButton4.Name = "ColorButton4";
            this.ColorButton4.ShowSplitColors = true;
            this.ColorButton4.Size = new System.Drawing.Size(52, 28);
            this.ColorButton4.TabIndex = 4;
            this.ColorButton4.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // ColorButton5
            // 
            this.ColorButton5.AutoSize = true;
            this.ColorButton5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorButton5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorButton5.ButtonEndColor = System.Drawing.Color.Black;
            this.ColorButton5.ButtonStartColor = System.Drawing.Color.Black;
            this.ColorButton5.Checked = false;
            this.ColorButton5.Location = new System.Drawing.Point(293, 3);
            this.ColorButton5.Name = "ColorButton5";
            this.ColorButton5.ShowSplitColors = true;
            this.ColorButton5.Size = new System.Drawing.Size(52, 28);
            this.ColorButton5.TabIndex = 5;
            this.ColorButton5.ColorChanged += new System.EventHandler(this.ColorButton_ColorChanged);
            this.ColorButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ColorButton_MouseDown);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl1.Location = new System.Drawing.Point(3, 67);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(343, 266);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 2;
            // 
            // PE_EffectSettings_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PE_EffectSettings_Control";
            this.Size = new System.Drawing.Size(349, 336);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.toolStripPalette.ResumeLayout(false);
            this.toolStripPalette.PerformLayout();
            this.flowLayoutPanelPalette.ResumeLayout(false);
            this.flowLayoutPanelPalette.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox comboBoxEffectName;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPalette;
        private PE_ColorButton_Control ColorButton0;
        private PE_ColorButton_Control ColorButton1;
        private PE_ColorButton_Control ColorButton2;
        private PE_ColorButton_Control ColorButton3;
        private PE_ColorButton_Control ColorButton4;
        private PE_ColorButton_Control ColorButton5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolStrip toolStripPalette;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonPaletteAction;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonPaletteMode;
        private System.Windows.Forms.ToolStripMenuItem unicolorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startEndColorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem managePalettesToolStripMenuItem;
    }
}
