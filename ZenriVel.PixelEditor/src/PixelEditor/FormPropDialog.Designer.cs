namespace ZenriVel.PixelEditor
{
    partial class FormPropDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelSequenceMethod;
        private System.Windows.Forms.ComboBox comboBoxSequenceMethod;
        private System.Windows.Forms.GroupBox groupBoxStringType;
        private System.Windows.Forms.RadioButton radioButtonRGB;
        private System.Windows.Forms.RadioButton radioButtonDumbRGB;
        private System.Windows.Forms.RadioButton radioButtonTraditional;
        private System.Windows.Forms.ComboBox comboBoxRgbOrder;
        private System.Windows.Forms.ComboBox comboBoxTraditionalType;
        private System.Windows.Forms.CheckedListBox checkedListBoxColors;
        private System.Windows.Forms.Button buttonCustomColor;
        private System.Windows.Forms.GroupBox groupBoxBulbs;
        private System.Windows.Forms.Label labelBulbShape;
        private System.Windows.Forms.ComboBox comboBoxBulbShape;
        private System.Windows.Forms.Label labelPreviewBulbSize;
        private System.Windows.Forms.NumericUpDown numericUpDownPreviewBulbSize;
        private System.Windows.Forms.Label labelEffectBulbSize;
        private System.Windows.Forms.NumericUpDown numericUpDownEffectBulbSize;
        private System.Windows.Forms.Label labelDimmingCurve;
        private System.Windows.Forms.ComboBox comboBoxDimmingCurve;
        private System.Windows.Forms.TabControl tabControlShape;
        private System.Windows.Forms.TabPage tabPagePredefined;
        private System.Windows.Forms.Label labelShape;
        private System.Windows.Forms.ComboBox comboBoxShape;
        private System.Windows.Forms.Label labelParm1;
        private System.Windows.Forms.NumericUpDown numericUpDownParm1;
        private System.Windows.Forms.Label labelParm2;
        private System.Windows.Forms.NumericUpDown numericUpDownParm2;
        private System.Windows.Forms.Label labelParm3;
        private System.Windows.Forms.NumericUpDown numericUpDownParm3;
        private System.Windows.Forms.Label labelStartLocation;
        private System.Windows.Forms.ComboBox comboBoxStartLocation;
        private System.Windows.Forms.TabPage tabPageCustom;
        private System.Windows.Forms.Label labelCustomWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownCustomWidth;
        private System.Windows.Forms.Label labelCustomHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownCustomHeight;
        private System.Windows.Forms.DataGridView dataGridViewCustom;
        private System.Windows.Forms.Label labelCustomHelp;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelMaxChannels;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxChannels;
        private System.Windows.Forms.CheckBox checkBoxIndividualChannels;
        private System.Windows.Forms.DataGridView dataGridViewChannels;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnNetwork;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCircuit;
        private System.Windows.Forms.Button buttonSave;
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelSequenceMethod = new System.Windows.Forms.Label();
            this.comboBoxSequenceMethod = new System.Windows.Forms.ComboBox();
            this.groupBoxStringType = new System.Windows.Forms.GroupBox();
            this.radioButtonRGB = new System.Windows.Forms.RadioButton();
            this.radioButtonDumbRGB = new System.Windows.Forms.RadioButton();
            this.radioButtonTraditional = new System.Windows.Forms.RadioButton();
            this.comboBoxRgbOrder = new System.Windows.Forms.ComboBox();
            this.comboBoxTraditionalType = new System.Windows.Forms.ComboBox();
            this.checkedListBoxColors = new System.Windows.Forms.CheckedListBox();
            this.buttonCustomColor = new System.Windows.Forms.Button();
            this.groupBoxBulbs = new System.Windows.Forms.GroupBox();
            this.labelBulbShape = new System.Windows.Forms.Label();
            this.comboBoxBulbShape = new System.Windows.Forms.ComboBox();
            this.labelPreviewBulbSize = new System.Windows.Forms.Label();
            this.numericUpDownPreviewBulbSize = new System.Windows.Forms.NumericUpDown();
            this.labelEffectBulbSize = new System.Windows.Forms.Label();
            this.numericUpDownEffectBulbSize = new System.Windows.Forms.NumericUpDown();
            this.labelDimmingCurve = new System.Windows.Forms.Label();
            this.comboBoxDimmingCurve = new System.Windows.Forms.ComboBox();
            this.tabControlShape = new System.Windows.Forms.TabControl();
            this.tabPagePredefined = new System.Windows.Forms.TabPage();
            this.labelShape = new System.Windows.Forms.Label();
            this.comboBoxShape = new System.Windows.Forms.ComboBox();
            this.labelParm1 = new System.Windows.Forms.Label();
            this.numericUpDownParm1 = new System.Windows.Forms.NumericUpDown();
            this.labelParm2 = new System.Windows.Forms.Label();
            this.numericUpDownParm2 = new System.Windows.Forms.NumericUpDown();
            this.labelParm3 = new System.Windows.Forms.Label();
            this.numericUpDownParm3 = new System.Windows.Forms.NumericUpDown();
            this.labelStartLocation = new System.Windows.Forms.Label();
            this.comboBoxStartLocation = new System.Windows.Forms.ComboBox();
            this.tabPageCustom = new System.Windows.Forms.TabPage();
            this.labelCustomWidth = new System.Windows.Forms.Label();
            this.numericUpDownCustomWidth = new System.Windows.Forms.NumericUpDown();
            this.labelCustomHeight = new System.Windows.Forms.Label();
            this.numericUpDownCustomHeight = new System.Windows.Forms.NumericUpDown();
            this.dataGridViewCustom = new System.Windows.Forms.DataGridView();
            this.labelCustomHelp = new System.Windows.Forms.Label();
            this.labelDevice = new System.Windows.Forms.Label();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelMaxChannels = new System.Windows.Forms.Label();
            this.numericUpDownMaxChannels = new System.Windows.Forms.NumericUpDown();
            this.checkBoxIndividualChannels = new System.Windows.Forms.CheckBox();
            this.dataGridViewChannels = new System.Windows.Forms.DataGridView();
            this.ColumnNetwork = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCircuit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxStringType.SuspendLayout();
            this.groupBoxBulbs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewBulbSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffectBulbSize)).BeginInit();
            this.tabControlShape.SuspendLayout();
            this.tabPagePredefined.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm3)).BeginInit();
            this.tabPageCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannels)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(110, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(152, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(12, 41);
            this.labelComment.Name = "labelComment";
            this.labelComment.TabIndex = 2;
            this.labelComment.Text = "Comment";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(110, 38);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(152, 20);
            this.textBoxComment.TabIndex = 3;
            // 
            // labelSequenceMethod
            // 
            this.labelSequenceMethod.AutoSize = true;
            this.labelSequenceMethod.Location = new System.Drawing.Point(12, 67);
            this.labelSequenceMethod.Name = "labelSequenceMethod";
            this.labelSequenceMethod.TabIndex = 4;
            this.labelSequenceMethod.Text = "Sequence method";
            // 
            // comboBoxSequenceMethod
            // 
            this.comboBoxSequenceMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSequenceMethod.Items.AddRange(new object[] {
            "Pixel Editor",
            "Sequence Editor"});
            this.comboBoxSequenceMethod.Location = new System.Drawing.Point(110, 64);
            this.comboBoxSequenceMethod.Name = "comboBoxSequenceMethod";
            this.comboBoxSequenceMethod.Size = new System.Drawing.Size(152, 21);
            this.comboBoxSequenceMethod.TabIndex = 5;
            // 
            // groupBoxStringType
            // 
            this.groupBoxStringType.Controls.Add(this.radioButtonRGB);
            this.groupBoxStringType.Controls.Add(this.comboBoxRgbOrder);
            this.groupBoxStringType.Controls.Add(this.radioButtonDumbRGB);
            this.groupBoxStringType.Controls.Add(this.radioButtonTraditional);
            this.groupBoxStringType.Controls.Add(this.comboBoxTraditionalType);
            this.groupBoxStringType.Controls.Add(this.checkedListBoxColors);
            this.groupBoxStringType.Controls.Add(this.buttonCustomColor);
            this.groupBoxStringType.Location = new System.Drawing.Point(12, 94);
            this.groupBoxStringType.Name = "groupBoxStringType";
            this.groupBoxStringType.Size = new System.Drawing.Size(250, 232);
            this.groupBoxStringType.TabIndex = 6;
            this.groupBoxStringType.TabStop = false;
            this.groupBoxStringType.Text = "String type";
            // 
            // radioButtonRGB
            // 
            this.radioButtonRGB.AutoSize = true;
            this.radioButtonRGB.Location = new System.Drawing.Point(10, 20);
            this.radioButtonRGB.Name = "radioButtonRGB";
            this.radioButtonRGB.TabIndex = 0;
            this.radioButtonRGB.Text = "RGB nodes";
            this.radioButtonRGB.CheckedChanged += new System.EventHandler(this.radioButtonStringType_CheckedChanged);
            // 
            // comboBoxRgbOrder
            // 
            this.comboBoxRgbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRgbOrder.Items.AddRange(new object[] {
            "RGB order",
            "RBG order",
            "GRB order",
            "GBR order",
            "BRG order",
            "BGR order"});
            this.comboBoxRgbOrder.Location = new System.Drawing.Point(110, 18);
            this.comboBoxRgbOrder.Name = "comboBoxRgbOrder";
            this.comboBoxRgbOrder.Size = new System.Drawing.Size(130, 21);
            this.comboBoxRgbOrder.TabIndex = 1;
            // 
            // radioButtonDumbRGB
            // 
            this.radioButtonDumbRGB.AutoSize = true;
            this.radioButtonDumbRGB.Location = new System.Drawing.Point(10, 46);
            this.radioButtonDumbRGB.Name = "radioButtonDumbRGB";
            this.radioButtonDumbRGB.TabIndex = 2;
            this.radioButtonDumbRGB.Text = "Dumb RGB";
            this.radioButtonDumbRGB.CheckedChanged += new System.EventHandler(this.radioButtonStringType_CheckedChanged);
            // 
            // radioButtonTraditional
            // 
            this.radioButtonTraditional.AutoSize = true;
            this.radioButtonTraditional.Location = new System.Drawing.Point(10, 72);
            this.radioButtonTraditional.Name = "radioButtonTraditional";
            this.radioButtonTraditional.TabIndex = 3;
            this.radioButtonTraditional.Text = "Traditional";
            this.radioButtonTraditional.CheckedChanged += new System.EventHandler(this.radioButtonStringType_CheckedChanged);
            // 
            // comboBoxTraditionalType
            // 
            this.comboBoxTraditionalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTraditionalType.Items.AddRange(new object[] {
            "Channel per color",
            "Multicolor string 1 ch",
            "Strobe string 1 ch"});
            this.comboBoxTraditionalType.Location = new System.Drawing.Point(110, 70);
            this.comboBoxTraditionalType.Name = "comboBoxTraditionalType";
            this.comboBoxTraditionalType.Size = new System.Drawing.Size(130, 21);
            this.comboBoxTraditionalType.TabIndex = 4;
            this.comboBoxTraditionalType.SelectedIndexChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // checkedListBoxColors
            // 
            this.checkedListBoxColors.CheckOnClick = true;
            this.checkedListBoxColors.Items.AddRange(new object[] {
            "Red",
            "Green",
            "Blue",
            "White",
            "Yellow",
            "Orange",
            "Purple",
            "Custom"});
            this.checkedListBoxColors.Location = new System.Drawing.Point(28, 98);
            this.checkedListBoxColors.Name = "checkedListBoxColors";
            this.checkedListBoxColors.Size = new System.Drawing.Size(100, 124);
            this.checkedListBoxColors.TabIndex = 5;
            this.checkedListBoxColors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxColors_ItemCheck);
            // 
            // buttonCustomColor
            // 
            this.buttonCustomColor.Location = new System.Drawing.Point(140, 199);
            this.buttonCustomColor.Name = "buttonCustomColor";
            this.buttonCustomColor.Size = new System.Drawing.Size(100, 23);
            this.buttonCustomColor.TabIndex = 6;
            this.buttonCustomColor.Text = "Custom color";
            this.buttonCustomColor.Click += new System.EventHandler(this.buttonCustomColor_Click);
            // 
            // groupBoxBulbs
            // 
            this.groupBoxBulbs.Controls.Add(this.labelBulbShape);
            this.groupBoxBulbs.Controls.Add(this.comboBoxBulbShape);
            this.groupBoxBulbs.Controls.Add(this.labelPreviewBulbSize);
            this.groupBoxBulbs.Controls.Add(this.numericUpDownPreviewBulbSize);
            this.groupBoxBulbs.Controls.Add(this.labelEffectBulbSize);
            this.groupBoxBulbs.Controls.Add(this.numericUpDownEffectBulbSize);
            this.groupBoxBulbs.Location = new System.Drawing.Point(12, 334);
            this.groupBoxBulbs.Name = "groupBoxBulbs";
            this.groupBoxBulbs.Size = new System.Drawing.Size(250, 102);
            this.groupBoxBulbs.TabIndex = 7;
            this.groupBoxBulbs.TabStop = false;
            this.groupBoxBulbs.Text = "Bulbs";
            // 
            // labelBulbShape
            // 
            this.labelBulbShape.AutoSize = true;
            this.labelBulbShape.Location = new System.Drawing.Point(10, 22);
            this.labelBulbShape.Name = "labelBulbShape";
            this.labelBulbShape.TabIndex = 0;
            this.labelBulbShape.Text = "Shape";
            // 
            // comboBoxBulbShape
            // 
            this.comboBoxBulbShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBulbShape.Location = new System.Drawing.Point(130, 19);
            this.comboBoxBulbShape.Name = "comboBoxBulbShape";
            this.comboBoxBulbShape.Size = new System.Drawing.Size(110, 21);
            this.comboBoxBulbShape.TabIndex = 1;
            // 
            // labelPreviewBulbSize
            // 
            this.labelPreviewBulbSize.AutoSize = true;
            this.labelPreviewBulbSize.Location = new System.Drawing.Point(10, 49);
            this.labelPreviewBulbSize.Name = "labelPreviewBulbSize";
            this.labelPreviewBulbSize.TabIndex = 2;
            this.labelPreviewBulbSize.Text = "Size in the preview";
            // 
            // numericUpDownPreviewBulbSize
            // 
            this.numericUpDownPreviewBulbSize.Location = new System.Drawing.Point(130, 47);
            this.numericUpDownPreviewBulbSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPreviewBulbSize.Name = "numericUpDownPreviewBulbSize";
            this.numericUpDownPreviewBulbSize.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownPreviewBulbSize.TabIndex = 3;
            // 
            // labelEffectBulbSize
            // 
            this.labelEffectBulbSize.AutoSize = true;
            this.labelEffectBulbSize.Location = new System.Drawing.Point(10, 75);
            this.labelEffectBulbSize.Name = "labelEffectBulbSize";
            this.labelEffectBulbSize.TabIndex = 4;
            this.labelEffectBulbSize.Text = "Size in effects";
            // 
            // numericUpDownEffectBulbSize
            // 
            this.numericUpDownEffectBulbSize.Location = new System.Drawing.Point(130, 73);
            this.numericUpDownEffectBulbSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEffectBulbSize.Name = "numericUpDownEffectBulbSize";
            this.numericUpDownEffectBulbSize.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownEffectBulbSize.TabIndex = 5;
            // 
            // labelDimmingCurve
            // 
            this.labelDimmingCurve.AutoSize = true;
            this.labelDimmingCurve.Location = new System.Drawing.Point(12, 448);
            this.labelDimmingCurve.Name = "labelDimmingCurve";
            this.labelDimmingCurve.TabIndex = 8;
            this.labelDimmingCurve.Text = "Dimming curve";
            // 
            // comboBoxDimmingCurve
            // 
            this.comboBoxDimmingCurve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDimmingCurve.Location = new System.Drawing.Point(110, 445);
            this.comboBoxDimmingCurve.Name = "comboBoxDimmingCurve";
            this.comboBoxDimmingCurve.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDimmingCurve.TabIndex = 9;
            // 
            // tabControlShape
            // 
            this.tabControlShape.Controls.Add(this.tabPagePredefined);
            this.tabControlShape.Controls.Add(this.tabPageCustom);
            this.tabControlShape.Location = new System.Drawing.Point(276, 12);
            this.tabControlShape.Name = "tabControlShape";
            this.tabControlShape.SelectedIndex = 0;
            this.tabControlShape.Size = new System.Drawing.Size(300, 454);
            this.tabControlShape.TabIndex = 10;
            this.tabControlShape.SelectedIndexChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // tabPagePredefined
            // 
            this.tabPagePredefined.Controls.Add(this.labelShape);
            this.tabPagePredefined.Controls.Add(this.comboBoxShape);
            this.tabPagePredefined.Controls.Add(this.labelParm1);
            this.tabPagePredefined.Controls.Add(this.numericUpDownParm1);
            this.tabPagePredefined.Controls.Add(this.labelParm2);
            this.tabPagePredefined.Controls.Add(this.numericUpDownParm2);
            this.tabPagePredefined.Controls.Add(this.labelParm3);
            this.tabPagePredefined.Controls.Add(this.numericUpDownParm3);
            this.tabPagePredefined.Controls.Add(this.labelStartLocation);
            this.tabPagePredefined.Controls.Add(this.comboBoxStartLocation);
            this.tabPagePredefined.Location = new System.Drawing.Point(4, 22);
            this.tabPagePredefined.Name = "tabPagePredefined";
            this.tabPagePredefined.Size = new System.Drawing.Size(292, 428);
            this.tabPagePredefined.TabIndex = 0;
            this.tabPagePredefined.Text = "Predefined shape";
            // 
            // labelShape
            // 
            this.labelShape.AutoSize = true;
            this.labelShape.Location = new System.Drawing.Point(8, 15);
            this.labelShape.Name = "labelShape";
            this.labelShape.TabIndex = 0;
            this.labelShape.Text = "Shape";
            // 
            // comboBoxShape
            // 
            this.comboBoxShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShape.Location = new System.Drawing.Point(140, 12);
            this.comboBoxShape.MaxDropDownItems = 20;
            this.comboBoxShape.Name = "comboBoxShape";
            this.comboBoxShape.Size = new System.Drawing.Size(140, 21);
            this.comboBoxShape.TabIndex = 1;
            this.comboBoxShape.SelectedIndexChanged += new System.EventHandler(this.comboBoxShape_SelectedIndexChanged);
            // 
            // labelParm1
            // 
            this.labelParm1.AutoSize = true;
            this.labelParm1.Location = new System.Drawing.Point(8, 43);
            this.labelParm1.Name = "labelParm1";
            this.labelParm1.TabIndex = 2;
            // 
            // numericUpDownParm1
            // 
            this.numericUpDownParm1.Location = new System.Drawing.Point(140, 41);
            this.numericUpDownParm1.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDownParm1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownParm1.Name = "numericUpDownParm1";
            this.numericUpDownParm1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownParm1.TabIndex = 3;
            this.numericUpDownParm1.ValueChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // labelParm2
            // 
            this.labelParm2.AutoSize = true;
            this.labelParm2.Location = new System.Drawing.Point(8, 69);
            this.labelParm2.Name = "labelParm2";
            this.labelParm2.TabIndex = 4;
            // 
            // numericUpDownParm2
            // 
            this.numericUpDownParm2.Location = new System.Drawing.Point(140, 67);
            this.numericUpDownParm2.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDownParm2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownParm2.Name = "numericUpDownParm2";
            this.numericUpDownParm2.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownParm2.TabIndex = 5;
            this.numericUpDownParm2.ValueChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // labelParm3
            // 
            this.labelParm3.AutoSize = true;
            this.labelParm3.Location = new System.Drawing.Point(8, 95);
            this.labelParm3.Name = "labelParm3";
            this.labelParm3.TabIndex = 6;
            // 
            // numericUpDownParm3
            // 
            this.numericUpDownParm3.Location = new System.Drawing.Point(140, 93);
            this.numericUpDownParm3.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDownParm3.Name = "numericUpDownParm3";
            this.numericUpDownParm3.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownParm3.TabIndex = 7;
            this.numericUpDownParm3.ValueChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // labelStartLocation
            // 
            this.labelStartLocation.AutoSize = true;
            this.labelStartLocation.Location = new System.Drawing.Point(8, 122);
            this.labelStartLocation.Name = "labelStartLocation";
            this.labelStartLocation.TabIndex = 8;
            this.labelStartLocation.Text = "Starting location";
            // 
            // comboBoxStartLocation
            // 
            this.comboBoxStartLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartLocation.Location = new System.Drawing.Point(140, 119);
            this.comboBoxStartLocation.MaxDropDownItems = 16;
            this.comboBoxStartLocation.Name = "comboBoxStartLocation";
            this.comboBoxStartLocation.Size = new System.Drawing.Size(140, 21);
            this.comboBoxStartLocation.TabIndex = 9;
            // 
            // tabPageCustom
            // 
            this.tabPageCustom.Controls.Add(this.labelCustomWidth);
            this.tabPageCustom.Controls.Add(this.numericUpDownCustomWidth);
            this.tabPageCustom.Controls.Add(this.labelCustomHeight);
            this.tabPageCustom.Controls.Add(this.numericUpDownCustomHeight);
            this.tabPageCustom.Controls.Add(this.dataGridViewCustom);
            this.tabPageCustom.Controls.Add(this.labelCustomHelp);
            this.tabPageCustom.Location = new System.Drawing.Point(4, 22);
            this.tabPageCustom.Name = "tabPageCustom";
            this.tabPageCustom.Size = new System.Drawing.Size(292, 428);
            this.tabPageCustom.TabIndex = 1;
            this.tabPageCustom.Text = "Custom";
            // 
            // labelCustomWidth
            // 
            this.labelCustomWidth.AutoSize = true;
            this.labelCustomWidth.Location = new System.Drawing.Point(8, 12);
            this.labelCustomWidth.Name = "labelCustomWidth";
            this.labelCustomWidth.TabIndex = 0;
            this.labelCustomWidth.Text = "Width";
            // 
            // numericUpDownCustomWidth
            // 
            this.numericUpDownCustomWidth.Location = new System.Drawing.Point(55, 10);
            this.numericUpDownCustomWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownCustomWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCustomWidth.Name = "numericUpDownCustomWidth";
            this.numericUpDownCustomWidth.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownCustomWidth.TabIndex = 1;
            this.numericUpDownCustomWidth.ValueChanged += new System.EventHandler(this.numericUpDownCustomSize_ValueChanged);
            // 
            // labelCustomHeight
            // 
            this.labelCustomHeight.AutoSize = true;
            this.labelCustomHeight.Location = new System.Drawing.Point(135, 12);
            this.labelCustomHeight.Name = "labelCustomHeight";
            this.labelCustomHeight.TabIndex = 2;
            this.labelCustomHeight.Text = "Height";
            // 
            // numericUpDownCustomHeight
            // 
            this.numericUpDownCustomHeight.Location = new System.Drawing.Point(185, 10);
            this.numericUpDownCustomHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownCustomHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCustomHeight.Name = "numericUpDownCustomHeight";
            this.numericUpDownCustomHeight.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownCustomHeight.TabIndex = 3;
            this.numericUpDownCustomHeight.ValueChanged += new System.EventHandler(this.numericUpDownCustomSize_ValueChanged);
            // 
            // dataGridViewCustom
            // 
            this.dataGridViewCustom.AllowUserToAddRows = false;
            this.dataGridViewCustom.AllowUserToDeleteRows = false;
            this.dataGridViewCustom.AllowUserToResizeRows = false;
            this.dataGridViewCustom.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridViewCustom.Location = new System.Drawing.Point(8, 38);
            this.dataGridViewCustom.Name = "dataGridViewCustom";
            this.dataGridViewCustom.RowHeadersWidth = 45;
            this.dataGridViewCustom.Size = new System.Drawing.Size(276, 296);
            this.dataGridViewCustom.TabIndex = 4;
            this.dataGridViewCustom.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Layout_Changed);
            // 
            // labelCustomHelp
            // 
            this.labelCustomHelp.Location = new System.Drawing.Point(8, 340);
            this.labelCustomHelp.Name = "labelCustomHelp";
            this.labelCustomHelp.Size = new System.Drawing.Size(276, 84);
            this.labelCustomHelp.TabIndex = 5;
            this.labelCustomHelp.Text = "Put a number in each cell that has a light; leave the others empty. RGB nodes: num" +
    "ber the nodes 1, 2, 3... along the first string, 1001, 1002... along the second, " +
    "2001... along the third. Other string types: the string number. Ctrl+C and Ctrl+V" +
    " copy and paste cells to and from a spreadsheet.";
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(590, 15);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.TabIndex = 11;
            this.labelDevice.Text = "Device";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.Location = new System.Drawing.Point(770, 12);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(118, 21);
            this.comboBoxDevice.TabIndex = 12;
            this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelMaxChannels
            // 
            this.labelMaxChannels.AutoSize = true;
            this.labelMaxChannels.Location = new System.Drawing.Point(590, 41);
            this.labelMaxChannels.Name = "labelMaxChannels";
            this.labelMaxChannels.TabIndex = 13;
            this.labelMaxChannels.Text = "Universe size / highest circuit";
            // 
            // numericUpDownMaxChannels
            // 
            this.numericUpDownMaxChannels.Location = new System.Drawing.Point(770, 39);
            this.numericUpDownMaxChannels.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownMaxChannels.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxChannels.Name = "numericUpDownMaxChannels";
            this.numericUpDownMaxChannels.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownMaxChannels.TabIndex = 14;
            // 
            // checkBoxIndividualChannels
            // 
            this.checkBoxIndividualChannels.AutoSize = true;
            this.checkBoxIndividualChannels.Location = new System.Drawing.Point(593, 67);
            this.checkBoxIndividualChannels.Name = "checkBoxIndividualChannels";
            this.checkBoxIndividualChannels.TabIndex = 15;
            this.checkBoxIndividualChannels.Text = "A row for each channel, not each string";
            this.checkBoxIndividualChannels.CheckedChanged += new System.EventHandler(this.Layout_Changed);
            // 
            // dataGridViewChannels
            // 
            this.dataGridViewChannels.AllowUserToAddRows = false;
            this.dataGridViewChannels.AllowUserToDeleteRows = false;
            this.dataGridViewChannels.AllowUserToResizeRows = false;
            this.dataGridViewChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNetwork,
            this.ColumnUnit,
            this.ColumnCircuit});
            this.dataGridViewChannels.Location = new System.Drawing.Point(590, 92);
            this.dataGridViewChannels.Name = "dataGridViewChannels";
            this.dataGridViewChannels.RowHeadersWidth = 50;
            this.dataGridViewChannels.Size = new System.Drawing.Size(298, 338);
            this.dataGridViewChannels.TabIndex = 16;
            // 
            // ColumnNetwork
            // 
            this.ColumnNetwork.HeaderText = "Network";
            this.ColumnNetwork.Name = "ColumnNetwork";
            this.ColumnNetwork.Width = 80;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.HeaderText = "Unit (hex)";
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.Width = 70;
            // 
            // ColumnCircuit
            // 
            this.ColumnCircuit.HeaderText = "Circuit";
            this.ColumnCircuit.Name = "ColumnCircuit";
            this.ColumnCircuit.Width = 70;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(732, 443);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(813, 443);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormPropDialog
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(900, 478);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelSequenceMethod);
            this.Controls.Add(this.comboBoxSequenceMethod);
            this.Controls.Add(this.groupBoxStringType);
            this.Controls.Add(this.groupBoxBulbs);
            this.Controls.Add(this.labelDimmingCurve);
            this.Controls.Add(this.comboBoxDimmingCurve);
            this.Controls.Add(this.tabControlShape);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.labelMaxChannels);
            this.Controls.Add(this.numericUpDownMaxChannels);
            this.Controls.Add(this.checkBoxIndividualChannels);
            this.Controls.Add(this.dataGridViewChannels);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPropDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prop";
            this.groupBoxStringType.ResumeLayout(false);
            this.groupBoxStringType.PerformLayout();
            this.groupBoxBulbs.ResumeLayout(false);
            this.groupBoxBulbs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewBulbSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEffectBulbSize)).EndInit();
            this.tabControlShape.ResumeLayout(false);
            this.tabPagePredefined.ResumeLayout(false);
            this.tabPagePredefined.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParm3)).EndInit();
            this.tabPageCustom.ResumeLayout(false);
            this.tabPageCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustomHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
