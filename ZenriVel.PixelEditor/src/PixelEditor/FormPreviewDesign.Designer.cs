namespace ZenriVel.PixelEditor
{
    partial class FormPreviewDesign
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreviewDesign));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.glControl1 = new OpenTK.GLControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxProps = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonProp = new System.Windows.Forms.ToolStripDropDownButton();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonGroup = new System.Windows.Forms.ToolStripDropDownButton();
            this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonFormat = new System.Windows.Forms.ToolStripDropDownButton();
            this.alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlignLefts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlignCenters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlignRights = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemAlignTops = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlignMiddles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlignBottoms = new System.Windows.Forms.ToolStripMenuItem();
            this.makeSameSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSameWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSameHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSameSize = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalSpacingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHSpacingEqual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHSpacingRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalSpacingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVSpacingEqual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVSpacingRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.rotationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRotateZero = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRotateRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRotateLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonList = new System.Windows.Forms.ToolStripDropDownButton();
            this.propsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox2 = new ZenriVel.PixelEditor.Controls.PE_GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBarDesignBrightness = new System.Windows.Forms.TrackBar();
            this.buttonBackClear = new System.Windows.Forms.Button();
            this.buttonBackSet = new System.Windows.Forms.Button();
            this.GroupBox1 = new ZenriVel.PixelEditor.Controls.PE_GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.trackBarTransparency = new System.Windows.Forms.TrackBar();
            this.trackBarBulbSize = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxBulbShape = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelBulbSizeValue = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.labelBulbTransparencyValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDesignBrightness)).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBulbSize)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 255F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.glControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(830, 510);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // glControl1
            // 
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.Location = new System.Drawing.Point(258, 3);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(569, 504);
            this.glControl1.TabIndex = 1;
            this.glControl1.VSync = false;
            this.glControl1.Load += new System.EventHandler(this.glControl1_Load);
            this.glControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl1_Paint);
            this.glControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseDown);
            this.glControl1.MouseLeave += new System.EventHandler(this.glControl1_MouseLeave);
            this.glControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseMove);
            this.glControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseUp);
            this.glControl1.Resize += new System.EventHandler(this.glControl1_Resize);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.listBoxProps, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.toolStrip1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.GroupBox1, 0, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(249, 504);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // listBoxProps
            // 
            this.listBoxProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxProps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxProps.FormattingEnabled = true;
            this.listBoxProps.Location = new System.Drawing.Point(0, 125);
            this.listBoxProps.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxProps.Name = "listBoxProps";
            this.listBoxProps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxProps.Size = new System.Drawing.Size(249, 147);
            this.listBoxProps.Sorted = true;
            this.listBoxProps.TabIndex = 0;
            this.listBoxProps.SelectedIndexChanged += new System.EventHandler(this.listBoxProps_SelectedIndexChanged);
            this.listBoxProps.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxProps_MouseDoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonProp,
            this.toolStripDropDownButtonGroup,
            this.toolStripDropDownButtonFormat,
            this.toolStripDropDownButtonList,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 100);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(249, 25);
            this.toolStrip1.TabIndex = 12;
            this.toolStrip1.Text = "List";
            // 
            // toolStripDropDownButtonProp
            // 
            this.toolStripDropDownButtonProp.AutoToolTip = false;
            this.toolStripDropDownButtonProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonProp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.createGroupToolStripMenuItem});
            this.toolStripDropDownButtonProp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonProp.Image")));
            this.toolStripDropDownButtonProp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonProp.Name = "toolStripDropDownButtonProp";
            this.toolStripDropDownButtonProp.Size = new System.Drawing.Size(45, 22);
            this.toolStripDropDownButtonProp.Text = "Prop";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.modifyToolStripMenuItem.Text = "Modify";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            this.layoutToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.layoutToolStripMenuItem.Text = "Layout";
            this.layoutToolStripMenuItem.Click += new System.EventHandler(this.buttonLayout_Click);
            // 
            // createGroupToolStripMenuItem
            // 
            this.createGroupToolStripMenuItem.Name = "createGroupToolStripMenuItem";
            this.createGroupToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.createGroupToolStripMenuItem.Text = "Create Group";
            this.createGroupToolStripMenuItem.Click += new System.EventHandler(this.createGroupToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonGroup
            // 
            this.toolStripDropDownButtonGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createToolStripMenuItem,
            this.modifyGroupToolStripMenuItem,
            this.deleteGroupToolStripMenuItem});
            this.toolStripDropDownButtonGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonGroup.Image")));
            this.toolStripDropDownButtonGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonGroup.Name = "toolStripDropDownButtonGroup";
            this.toolStripDropDownButtonGroup.Size = new System.Drawing.Size(53, 22);
            this.toolStripDropDownButtonGroup.Text = "Group";
            this.toolStripDropDownButtonGroup.Visible = false;
            // 
            // createToolStripMenuItem
            // 
            this.createToolStripMenuItem.Name = "createToolStripMenuItem";
            this.createToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.createToolStripMenuItem.Text = "Create";
            this.createToolStripMenuItem.Click += new System.EventHandler(this.createToolStripMenuItem_Click);
            // 
            // modifyGroupToolStripMenuItem
            // 
            this.modifyGroupToolStripMenuItem.Name = "modifyGroupToolStripMenuItem";
            this.modifyGroupToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.modifyGroupToolStripMenuItem.Text = "Modify";
            this.modifyGroupToolStripMenuItem.Click += new System.EventHandler(this.modifyGroupToolStripMenuItem_Click);
            // 
            // deleteGroupToolStripMenuItem
            // 
            this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
            this.deleteGroupToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.deleteGroupToolStripMenuItem.Text = "Delete";
            this.deleteGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteGroupToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonFormat
            // 
            this.toolStripDropDownButtonFormat.AutoToolTip = false;
            this.toolStripDropDownButtonFormat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alignToolStripMenuItem,
            this.makeSameSizeToolStripMenuItem,
            this.horizontalSpacingToolStripMenuItem,
            this.verticalSpacingToolStripMenuItem,
            this.rotationToolStripMenuItem,
            this.resetToolStripMenuItem});
            this.toolStripDropDownButtonFormat.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonFormat.Image")));
            this.toolStripDropDownButtonFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonFormat.Name = "toolStripDropDownButtonFormat";
            this.toolStripDropDownButtonFormat.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonFormat.Text = "Format";
            // 
            // alignToolStripMenuItem
            // 
            this.alignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAlignLefts,
            this.toolStripMenuItemAlignCenters,
            this.toolStripMenuItemAlignRights,
            this.toolStripSeparator2,
            this.toolStripMenuItemAlignTops,
            this.toolStripMenuItemAlignMiddles,
            this.toolStripMenuItemAlignBottoms});
            this.alignToolStripMenuItem.Name = "alignToolStripMenuItem";
            this.alignToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.alignToolStripMenuItem.Text = "Align";
            // 
            // toolStripMenuItemAlignLefts
            // 
            this.toolStripMenuItemAlignLefts.Name = "toolStripMenuItemAlignLefts";
            this.toolStripMenuItemAlignLefts.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignLefts.Text = "Lefts";
            this.toolStripMenuItemAlignLefts.Click += new System.EventHandler(this.toolStripMenuItemAlignLefts_Click);
            // 
            // toolStripMenuItemAlignCenters
            // 
            this.toolStripMenuItemAlignCenters.Name = "toolStripMenuItemAlignCenters";
            this.toolStripMenuItemAlignCenters.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignCenters.Text = "Centers";
            this.toolStripMenuItemAlignCenters.Click += new System.EventHandler(this.toolStripMenuItemAlignCenters_Click);
            // 
            // toolStripMenuItemAlignRights
            // 
            this.toolStripMenuItemAlignRights.Name = "toolStripMenuItemAlignRights";
            this.toolStripMenuItemAlignRights.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignRights.Text = "Rights";
            this.toolStripMenuItemAlignRights.Click += new System.EventHandler(this.toolStripMenuItemAlignRights_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(116, 6);
            // 
            // toolStripMenuItemAlignTops
            // 
            this.toolStripMenuItemAlignTops.Name = "toolStripMenuItemAlignTops";
            this.toolStripMenuItemAlignTops.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignTops.Text = "Tops";
            this.toolStripMenuItemAlignTops.Click += new System.EventHandler(this.toolStripMenuItemAlignTops_Click);
            // 
            // toolStripMenuItemAlignMiddles
            // 
            this.toolStripMenuItemAlignMiddles.Name = "toolStripMenuItemAlignMiddles";
            this.toolStripMenuItemAlignMiddles.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignMiddles.Text = "Middles";
            this.toolStripMenuItemAlignMiddles.Click += new System.EventHandler(this.toolStripMenuItemAlignMiddles_Click);
            // 
            // toolStripMenuItemAlignBottoms
            // 
            this.toolStripMenuItemAlignBottoms.Name = "toolStripMenuItemAlignBottoms";
            this.toolStripMenuItemAlignBottoms.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItemAlignBottoms.Text = "Bottoms";
            this.toolStripMenuItemAlignBottoms.Click += new System.EventHandler(this.toolStripMenuItemAlignBottoms_Click);
            // 
            // makeSameSizeToolStripMenuItem
            // 
            this.makeSameSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSameWidth,
            this.toolStripMenuItemSameHeight,
            this.toolStripMenuItemSameSize});
            this.makeSameSizeToolStripMenuItem.Name = "makeSameSizeToolStripMenuItem";
            this.makeSameSizeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.makeSameSizeToolStripMenuItem.Text = "Make Same Size";
            // 
            // toolStripMenuItemSameWidth
            // 
            this.toolStripMenuItemSameWidth.Name = "toolStripMenuItemSameWidth";
            this.toolStripMenuItemSameWidth.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemSameWidth.Text = "Width";
            this.toolStripMenuItemSameWidth.Click += new System.EventHandler(this.toolStripMenuItemSameWidth_Click);
            // 
            // toolStripMenuItemSameHeight
            // 
            this.toolStripMenuItemSameHeight.Name = "toolStripMenuItemSameHeight";
            this.toolStripMenuItemSameHeight.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemSameHeight.Text = "Height";
            this.toolStripMenuItemSameHeight.Click += new System.EventHandler(this.toolStripMenuItemSameHeight_Click);
            // 
            // toolStripMenuItemSameSize
            // 
            this.toolStripMenuItemSameSize.Name = "toolStripMenuItemSameSize";
            this.toolStripMenuItemSameSize.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemSameSize.Text = "Both";
            this.toolStripMenuItemSameSize.Click += new System.EventHandler(this.toolStripMenuItemSameSize_Click);
            // 
            // horizontalSpacingToolStripMenuItem
            // 
            this.horizontalSpacingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHSpacingEqual,
            this.toolStripMenuItemHSpacingRemove});
            this.horizontalSpacingToolStripMenuItem.Name = "horizontalSpacingToolStripMenuItem";
            this.horizontalSpacingToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.horizontalSpacingToolStripMenuItem.Text = "Horizontal Spacing";
            // 
            // toolStripMenuItemHSpacingEqual
            // 
            this.toolStripMenuItemHSpacingEqual.Name = "toolStripMenuItemHSpacingEqual";
            this.toolStripMenuItemHSpacingEqual.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemHSpacingEqual.Text = "Make Equal";
            this.toolStripMenuItemHSpacingEqual.Click += new System.EventHandler(this.toolStripMenuItemHSpacingEqual_Click);
            // 
            // toolStripMenuItemHSpacingRemove
            // 
            this.toolStripMenuItemHSpacingRemove.Name = "toolStripMenuItemHSpacingRemove";
            this.toolStripMenuItemHSpacingRemove.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemHSpacingRemove.Text = "Remove";
            this.toolStripMenuItemHSpacingRemove.Click += new System.EventHandler(this.toolStripMenuItemHSpacingRemove_Click);
            // 
            // verticalSpacingToolStripMenuItem
            // 
            this.verticalSpacingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVSpacingEqual,
            this.toolStripMenuItemVSpacingRemove});
            this.verticalSpacingToolStripMenuItem.Name = "verticalSpacingToolStripMenuItem";
            this.verticalSpacingToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.verticalSpacingToolStripMenuItem.Text = "Vertical Spacing";
            // 
            // toolStripMenuItemVSpacingEqual
            // 
            this.toolStripMenuItemVSpacingEqual.Name = "toolStripMenuItemVSpacingEqual";
            this.toolStripMenuItemVSpacingEqual.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemVSpacingEqual.Text = "Make Equal";
            this.toolStripMenuItemVSpacingEqual.Click += new System.EventHandler(this.toolStripMenuItemVSpacingEqual_Click);
            // 
            // toolStripMenuItemVSpacingRemove
            // 
            this.toolStripMenuItemVSpacingRemove.Name = "toolStripMenuItemVSpacingRemove";
            this.toolStripMenuItemVSpacingRemove.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemVSpacingRemove.Text = "Remove";
            this.toolStripMenuItemVSpacingRemove.Click += new System.EventHandler(this.toolStripMenuItemVSpacingRemove_Click);
            // 
            // rotationToolStripMenuItem
            // 
            this.rotationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRotateZero,
            this.toolStripMenuItemRotateRight,
            this.toolStripMenuItemRotateLeft});
            this.rotationToolStripMenuItem.Name = "rotationToolStripMenuItem";
            this.rotationToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.rotationToolStripMenuItem.Text = "Rotation";
            // 
            // toolStripMenuItemRotateZero
            // 
            this.toolStripMenuItemRotateZero.Name = "toolStripMenuItemRotateZero";
            this.toolStripMenuItemRotateZero.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemRotateZero.Text = "0";
            this.toolStripMenuItemRotateZero.Click += new System.EventHandler(this.toolStripMenuItemRotateZero_Click);
            // 
            // toolStripMenuItemRotateRight
            // 
            this.toolStripMenuItemRotateRight.Name = "toolStripMenuItemRotateRight";
            this.toolStripMenuItemRotateRight.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemRotateRight.Text = "90 Right";
            this.toolStripMenuItemRotateRight.Click += new System.EventHandler(this.toolStripMenuItemRotateRight_Click);
            // 
            // toolStripMenuItemRotateLeft
            // 
            this.toolStripMenuItemRotateLeft.Name = "toolStripMenuItemRotateLeft";
            this.toolStripMenuItemRotateLeft.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemRotateLeft.Text = "90 Left";
            this.toolStripMenuItemRotateLeft.Click += new System.EventHandler(this.toolStripMenuItemRotateLeft_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemResetPosition,
            this.toolStripMenuItemResetSize,
            this.toolStripMenuItemResetBoth});
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            // 
            // toolStripMenuItemResetPosition
            // 
            this.toolStripMenuItemResetPosition.Name = "toolStripMenuItemResetPosition";
            this.toolStripMenuItemResetPosition.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemResetPosition.Text = "Position";
            this.toolStripMenuItemResetPosition.Click += new System.EventHandler(this.toolStripMenuItemResetPosition_Click);
            // 
            // toolStripMenuItemResetSize
            // 
            this.toolStripMenuItemResetSize.Name = "toolStripMenuItemResetSize";
            this.toolStripMenuItemResetSize.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemResetSize.Text = "Size";
            this.toolStripMenuItemResetSize.Click += new System.EventHandler(this.toolStripMenuItemResetSize_Click);
            // 
            // toolStripMenuItemResetBoth
            // 
            this.toolStripMenuItemResetBoth.Name = "toolStripMenuItemResetBoth";
            this.toolStripMenuItemResetBoth.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemResetBoth.Text = "Both";
            this.toolStripMenuItemResetBoth.Click += new System.EventHandler(this.toolStripMenuItemResetBoth_Click);
            // 
            // toolStripDropDownButtonList
            // 
            this.toolStripDropDownButtonList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propsToolStripMenuItem,
            this.groupsToolStripMenuItem});
            this.toolStripDropDownButtonList.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonList.Image")));
            this.toolStripDropDownButtonList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonList.Name = "toolStripDropDownButtonList";
            this.toolStripDropDownButtonList.Size = new System.Drawing.Size(38, 22);
            this.toolStripDropDownButtonList.Text = "List";
            // 
            // propsToolStripMenuItem
            // 
            this.propsToolStripMenuItem.Checked = true;
            this.propsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.propsToolStripMenuItem.Name = "propsToolStripMenuItem";
            this.propsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.propsToolStripMenuItem.Text = "Props";
            this.propsToolStripMenuItem.Click += new System.EventHandler(this.propsToolStripMenuItem_Click);
            // 
            // groupsToolStripMenuItem
            // 
            this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
            this.groupsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.groupsToolStripMenuItem.Text = "Groups";
            this.groupsToolStripMenuItem.Click += new System.EventHandler(this.groupsToolStripMenuItem_Click);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Enabled = false;
            this.toolStripButtonUndo.Image = global::ZenriVel.PixelEditor.Properties.Resources.Undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndo.ToolTipText = "Undo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
            // 
            // toolStripButtonRedo
            // 
            this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRedo.Enabled = false;
            this.toolStripButtonRedo.Image = global::ZenriVel.PixelEditor.Properties.Resources.Redo;
            this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonRedo.ToolTipText = "Redo";
            this.toolStripButtonRedo.Click += new System.EventHandler(this.toolStripButtonRedo_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.textBoxName);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 53);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(243, 44);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preview\r\nName";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(54, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(146, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonSave, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(243, 44);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(158, 10);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(10, 10);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(10);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BorderColor = System.Drawing.Color.Black;
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.trackBarDesignBrightness);
            this.groupBox2.Controls.Add(this.buttonBackClear);
            this.groupBox2.Controls.Add(this.buttonBackSet);
            this.groupBox2.Location = new System.Drawing.Point(3, 403);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(238, 98);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Background";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Brightness";
            // 
            // trackBarDesignBrightness
            // 
            this.trackBarDesignBrightness.AutoSize = false;
            this.trackBarDesignBrightness.Location = new System.Drawing.Point(16, 62);
            this.trackBarDesignBrightness.Maximum = 20;
            this.trackBarDesignBrightness.Name = "trackBarDesignBrightness";
            this.trackBarDesignBrightness.Size = new System.Drawing.Size(207, 28);
            this.trackBarDesignBrightness.TabIndex = 2;
            this.trackBarDesignBrightness.Value = 20;
            this.trackBarDesignBrightness.Scroll += new System.EventHandler(this.trackBarDesignBrightness_Scroll);
            // 
            // buttonBackClear
            // 
            this.buttonBackClear.Location = new System.Drawing.Point(144, 19);
            this.buttonBackClear.Name = "buttonBackClear";
            this.buttonBackClear.Size = new System.Drawing.Size(75, 23);
            this.buttonBackClear.TabIndex = 1;
            this.buttonBackClear.Text = "Clear";
            this.buttonBackClear.UseVisualStyleBackColor = true;
            this.buttonBackClear.Click += new System.EventHandler(this.buttonBackClear_Click);
            // 
            // buttonBackSet
            // 
            this.buttonBackSet.Location = new System.Drawing.Point(10, 19);
            this.buttonBackSet.Name = "buttonBackSet";
            this.buttonBackSet.Size = new System.Drawing.Size(75, 23);
            this.buttonBackSet.TabIndex = 0;
            this.buttonBackSet.Text = "Set";
            this.buttonBackSet.UseVisualStyleBackColor = true;
            this.buttonBackSet.Click += new System.EventHandler(this.buttonBackSet_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.BorderColor = System.Drawing.Color.Black;
            this.GroupBox1.Controls.Add(this.tableLayoutPanel4);
            this.GroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox1.Location = new System.Drawing.Point(3, 275);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(243, 122);
            this.GroupBox1.TabIndex = 15;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Bulb";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.trackBarTransparency, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.trackBarBulbSize, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxBulbShape, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel3, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(237, 103);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // trackBarTransparency
            // 
            this.trackBarTransparency.AutoSize = false;
            this.trackBarTransparency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarTransparency.Location = new System.Drawing.Point(83, 70);
            this.trackBarTransparency.Maximum = 15;
            this.trackBarTransparency.Name = "trackBarTransparency";
            this.trackBarTransparency.Size = new System.Drawing.Size(151, 30);
            this.trackBarTransparency.TabIndex = 13;
            this.trackBarTransparency.Scroll += new System.EventHandler(this.trackBarTransparency_Scroll);
            this.trackBarTransparency.ValueChanged += new System.EventHandler(this.trackBarTransparency_ValueChanged);
            // 
            // trackBarBulbSize
            // 
            this.trackBarBulbSize.AutoSize = false;
            this.trackBarBulbSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarBulbSize.Location = new System.Drawing.Point(83, 34);
            this.trackBarBulbSize.Maximum = 100;
            this.trackBarBulbSize.Minimum = 1;
            this.trackBarBulbSize.Name = "trackBarBulbSize";
            this.trackBarBulbSize.Size = new System.Drawing.Size(151, 30);
            this.trackBarBulbSize.TabIndex = 8;
            this.trackBarBulbSize.TickFrequency = 10;
            this.trackBarBulbSize.Value = 1;
            this.trackBarBulbSize.Scroll += new System.EventHandler(this.trackBarBulbSize_Scroll);
            this.trackBarBulbSize.ValueChanged += new System.EventHandler(this.trackBarBulbSize_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 25);
            this.label5.TabIndex = 15;
            this.label5.Text = "Shape";
            // 
            // comboBoxBulbShape
            // 
            this.comboBoxBulbShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBulbShape.FormattingEnabled = true;
            this.comboBoxBulbShape.Location = new System.Drawing.Point(83, 3);
            this.comboBoxBulbShape.Name = "comboBoxBulbShape";
            this.comboBoxBulbShape.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBulbShape.TabIndex = 16;
            this.comboBoxBulbShape.SelectionChangeCommitted += new System.EventHandler(this.comboBoxBulbShape_SelectionChangeCommitted);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.labelBulbSizeValue);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 31);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(80, 36);
            this.flowLayoutPanel2.TabIndex = 17;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Size";
            // 
            // labelBulbSizeValue
            // 
            this.labelBulbSizeValue.AutoSize = true;
            this.labelBulbSizeValue.ForeColor = System.Drawing.Color.Blue;
            this.labelBulbSizeValue.Location = new System.Drawing.Point(8, 19);
            this.labelBulbSizeValue.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.labelBulbSizeValue.Name = "labelBulbSizeValue";
            this.labelBulbSizeValue.Size = new System.Drawing.Size(33, 13);
            this.labelBulbSizeValue.TabIndex = 10;
            this.labelBulbSizeValue.Text = "value";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.labelBulbTransparencyValue);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 67);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(80, 36);
            this.flowLayoutPanel3.TabIndex = 18;
            this.flowLayoutPanel3.WrapContents = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Transparency";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBulbTransparencyValue
            // 
            this.labelBulbTransparencyValue.AutoSize = true;
            this.labelBulbTransparencyValue.ForeColor = System.Drawing.Color.Blue;
            this.labelBulbTransparencyValue.Location = new System.Drawing.Point(8, 19);
            this.labelBulbTransparencyValue.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.labelBulbTransparencyValue.Name = "labelBulbTransparencyValue";
            this.labelBulbTransparencyValue.Size = new System.Drawing.Size(33, 13);
            this.labelBulbTransparencyValue.TabIndex = 15;
            this.labelBulbTransparencyValue.Text = "value";
            // 
            // FormPreviewDesign
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 510);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FormPreviewDesign";
            this.SaveLocationID = "FormBase";
            this.Text = "Preview Design";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPreviewDesignDialog_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDesignBrightness)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBulbSize)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonSave;
        private ZenriVel.PixelEditor.Controls.PE_GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBarDesignBrightness;
        private System.Windows.Forms.Button buttonBackClear;
        private System.Windows.Forms.Button buttonBackSet;
        private System.Windows.Forms.ListBox listBoxProps;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label1;
        private OpenTK.GLControl glControl1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trackBarBulbSize;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonProp;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem layoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonFormat;
        private System.Windows.Forms.ToolStripMenuItem alignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignLefts;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignCenters;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignRights;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignTops;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignMiddles;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignBottoms;
        private System.Windows.Forms.ToolStripMenuItem makeSameSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSameWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSameHeight;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSameSize;
        private System.Windows.Forms.ToolStripMenuItem horizontalSpacingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHSpacingEqual;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHSpacingRemove;
        private System.Windows.Forms.ToolStripMenuItem verticalSpacingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVSpacingEqual;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVSpacingRemove;
        private System.Windows.Forms.ToolStripMenuItem rotationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotateZero;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotateRight;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotateLeft;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetPosition;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetSize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetBoth;
        private System.Windows.Forms.ToolStripMenuItem createGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonList;
        private System.Windows.Forms.ToolStripMenuItem propsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonGroup;
        private System.Windows.Forms.ToolStripMenuItem modifyGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TrackBar trackBarTransparency;
        private System.Windows.Forms.Label label4;
        private ZenriVel.PixelEditor.Controls.PE_GroupBox GroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxBulbShape;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label labelBulbSizeValue;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label labelBulbTransparencyValue;
        private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
    }
}
