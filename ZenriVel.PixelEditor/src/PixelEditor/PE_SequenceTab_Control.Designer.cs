namespace ZenriVel.PixelEditor
{
    partial class PE_SequenceTab_Control
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripPlay = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPlayAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPlayVisible = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPlayFromHere = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPlayToHere = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelPreview = new System.Windows.Forms.ToolStripLabel();
            this.toolStripDropDownButtonPreview = new System.Windows.Forms.ToolStripDropDownButton();
            this.previewDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonBrightness = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem10Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem40Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem50Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem60Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem70Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem80Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem90Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem100Pct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEffect = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelEffect = new System.Windows.Forms.ToolStripLabel();
            this.toolStripGrid = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonProps = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButtonPropView = new System.Windows.Forms.ToolStripDropDownButton();
            this.addViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxPropViews = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButtonTimingGrid = new System.Windows.Forms.ToolStripSplitButton();
            this.lockTimingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dragEventsWithTimingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxTimingGrid = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ListBoxProps = new ZenriVel.PixelEditor.Controls.PE_ListBox_NoScroll();
            this.contextMenuStripProps = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.playAllPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVisiblePropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playFromHerePropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playToHerePropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelListSpacer = new System.Windows.Forms.Panel();
            this.glControlGrid = new OpenTK.GLControl();
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.onToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rampUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rampDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteByCellToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteByTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stretchToFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repeatToFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.timingMarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTimingMarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTimingMarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hScrollBarGrid = new System.Windows.Forms.HScrollBar();
            this.timelineControl = new SelroVoControls.TimelineControl();
            this.vScrollBarGrid = new System.Windows.Forms.VScrollBar();
            this.toolStripPlay.SuspendLayout();
            this.toolStripGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStripProps.SuspendLayout();
            this.contextMenuStripGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPlay
            // 
            this.toolStripPlay.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPlay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPlayAll,
            this.toolStripButtonPlayVisible,
            this.toolStripButtonPlayFromHere,
            this.toolStripButtonPlayToHere,
            this.toolStripButtonPause,
            this.toolStripButtonStop,
            this.toolStripSeparator1,
            this.toolStripLabelPreview,
            this.toolStripDropDownButtonPreview,
            this.toolStripDropDownButtonBrightness,
            this.toolStripSeparator2,
            this.toolStripButtonHelp,
            this.toolStripButtonEffect,
            this.toolStripLabelEffect});
            this.toolStripPlay.Location = new System.Drawing.Point(0, 0);
            this.toolStripPlay.Name = "toolStripPlay";
            this.toolStripPlay.Size = new System.Drawing.Size(800, 25);
            this.toolStripPlay.TabIndex = 0;
            // 
            // toolStripButtonPlayAll
            // 
            this.toolStripButtonPlayAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayAll.Enabled = false;
            this.toolStripButtonPlayAll.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_all;
            this.toolStripButtonPlayAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlayAll.Name = "toolStripButtonPlayAll";
            this.toolStripButtonPlayAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPlayAll.Text = "Play All";
            this.toolStripButtonPlayAll.ToolTipText = "Play All";
            this.toolStripButtonPlayAll.Click += new System.EventHandler(this.toolStripButtonPlayAll_Click);
            // 
            // toolStripButtonPlayVisible
            // 
            this.toolStripButtonPlayVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayVisible.Enabled = false;
            this.toolStripButtonPlayVisible.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_visible;
            this.toolStripButtonPlayVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlayVisible.Name = "toolStripButtonPlayVisible";
            this.toolStripButtonPlayVisible.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPlayVisible.Text = "Play Visible";
            this.toolStripButtonPlayVisible.ToolTipText = "Play Visible";
            this.toolStripButtonPlayVisible.Click += new System.EventHandler(this.toolStripButtonPlayVisible_Click);
            // 
            // toolStripButtonPlayFromHere
            // 
            this.toolStripButtonPlayFromHere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayFromHere.Enabled = false;
            this.toolStripButtonPlayFromHere.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_from_here;
            this.toolStripButtonPlayFromHere.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlayFromHere.Name = "toolStripButtonPlayFromHere";
            this.toolStripButtonPlayFromHere.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPlayFromHere.Text = "Play From Here";
            this.toolStripButtonPlayFromHere.ToolTipText = "Play From Here";
            this.toolStripButtonPlayFromHere.Click += new System.EventHandler(this.toolStripButtonPlayFromHere_Click);
            // 
            // toolStripButtonPlayToHere
            // 
            this.toolStripButtonPlayToHere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPlayToHere.Enabled = false;
            this.toolStripButtonPlayToHere.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_to_here;
            this.toolStripButtonPlayToHere.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlayToHere.Name = "toolStripButtonPlayToHere";
            this.toolStripButtonPlayToHere.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPlayToHere.Text = "Play To Here";
            this.toolStripButtonPlayToHere.ToolTipText = "Play To Here";
            this.toolStripButtonPlayToHere.Click += new System.EventHandler(this.toolStripButtonPlayToHere_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Image = global::ZenriVel.PixelEditor.Properties.Resources.pause;
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.ToolTipText = "Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonStop.Enabled = false;
            this.toolStripButtonStop.Image = global::ZenriVel.PixelEditor.Properties.Resources.stop;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.ToolTipText = "Stop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelPreview
            // 
            this.toolStripLabelPreview.Name = "toolStripLabelPreview";
            this.toolStripLabelPreview.Size = new System.Drawing.Size(0, 22);
            this.toolStripLabelPreview.ToolTipText = "Preview of this sequence";
            // 
            // toolStripDropDownButtonPreview
            // 
            this.toolStripDropDownButtonPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonPreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewDesignToolStripMenuItem,
            this.assignPreviewToolStripMenuItem});
            this.toolStripDropDownButtonPreview.Name = "toolStripDropDownButtonPreview";
            this.toolStripDropDownButtonPreview.Size = new System.Drawing.Size(61, 22);
            this.toolStripDropDownButtonPreview.Text = "Preview";
            // 
            // previewDesignToolStripMenuItem
            // 
            this.previewDesignToolStripMenuItem.Name = "previewDesignToolStripMenuItem";
            this.previewDesignToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.previewDesignToolStripMenuItem.Text = "Preview Design...";
            this.previewDesignToolStripMenuItem.Click += new System.EventHandler(this.previewDesignToolStripMenuItem_Click);
            // 
            // assignPreviewToolStripMenuItem
            // 
            this.assignPreviewToolStripMenuItem.Name = "assignPreviewToolStripMenuItem";
            this.assignPreviewToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.assignPreviewToolStripMenuItem.Text = "Assign Preview...";
            this.assignPreviewToolStripMenuItem.Click += new System.EventHandler(this.assignPreviewToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonBrightness
            // 
            this.toolStripDropDownButtonBrightness.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonBrightness.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10Pct,
            this.toolStripMenuItem20Pct,
            this.toolStripMenuItem30Pct,
            this.toolStripMenuItem40Pct,
            this.toolStripMenuItem50Pct,
            this.toolStripMenuItem60Pct,
            this.toolStripMenuItem70Pct,
            this.toolStripMenuItem80Pct,
            this.toolStripMenuItem90Pct,
            this.toolStripMenuItem100Pct});
            this.toolStripDropDownButtonBrightness.Name = "toolStripDropDownButtonBrightness";
            this.toolStripDropDownButtonBrightness.Size = new System.Drawing.Size(75, 22);
            this.toolStripDropDownButtonBrightness.Text = "Brightness";
            this.toolStripDropDownButtonBrightness.ToolTipText = "Playback brightness";
            this.toolStripDropDownButtonBrightness.DropDownOpening += new System.EventHandler(this.toolStripDropDownButtonBrightness_DropDownOpening);
            // 
            // toolStripMenuItem10Pct
            // 
            this.toolStripMenuItem10Pct.Name = "toolStripMenuItem10Pct";
            this.toolStripMenuItem10Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem10Pct.Text = "10%";
            this.toolStripMenuItem10Pct.Click += new System.EventHandler(this.toolStripMenuItem10Pct_Click);
            // 
            // toolStripMenuItem20Pct
            // 
            this.toolStripMenuItem20Pct.Name = "toolStripMenuItem20Pct";
            this.toolStripMenuItem20Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem20Pct.Text = "20%";
            this.toolStripMenuItem20Pct.Click += new System.EventHandler(this.toolStripMenuItem20Pct_Click);
            // 
            // toolStripMenuItem30Pct
            // 
            this.toolStripMenuItem30Pct.Name = "toolStripMenuItem30Pct";
            this.toolStripMenuItem30Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem30Pct.Text = "30%";
            this.toolStripMenuItem30Pct.Click += new System.EventHandler(this.toolStripMenuItem30Pct_Click);
            // 
            // toolStripMenuItem40Pct
            // 
            this.toolStripMenuItem40Pct.Name = "toolStripMenuItem40Pct";
            this.toolStripMenuItem40Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem40Pct.Text = "40%";
            this.toolStripMenuItem40Pct.Click += new System.EventHandler(this.toolStripMenuItem40Pct_Click);
            // 
            // toolStripMenuItem50Pct
            // 
            this.toolStripMenuItem50Pct.Name = "toolStripMenuItem50Pct";
            this.toolStripMenuItem50Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem50Pct.Text = "50%";
            this.toolStripMenuItem50Pct.Click += new System.EventHandler(this.toolStripMenuItem50Pct_Click);
            // 
            // toolStripMenuItem60Pct
            // 
            this.toolStripMenuItem60Pct.Name = "toolStripMenuItem60Pct";
            this.toolStripMenuItem60Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem60Pct.Text = "60%";
            this.toolStripMenuItem60Pct.Click += new System.EventHandler(this.toolStripMenuItem60Pct_Click);
            // 
            // toolStripMenuItem70Pct
            // 
            this.toolStripMenuItem70Pct.Name = "toolStripMenuItem70Pct";
            this.toolStripMenuItem70Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem70Pct.Text = "70%";
            this.toolStripMenuItem70Pct.Click += new System.EventHandler(this.toolStripMenuItem70Pct_Click);
            // 
            // toolStripMenuItem80Pct
            // 
            this.toolStripMenuItem80Pct.Name = "toolStripMenuItem80Pct";
            this.toolStripMenuItem80Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem80Pct.Text = "80%";
            this.toolStripMenuItem80Pct.Click += new System.EventHandler(this.toolStripMenuItem80Pct_Click);
            // 
            // toolStripMenuItem90Pct
            // 
            this.toolStripMenuItem90Pct.Name = "toolStripMenuItem90Pct";
            this.toolStripMenuItem90Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem90Pct.Text = "90%";
            this.toolStripMenuItem90Pct.Click += new System.EventHandler(this.toolStripMenuItem90Pct_Click);
            // 
            // toolStripMenuItem100Pct
            // 
            this.toolStripMenuItem100Pct.Name = "toolStripMenuItem100Pct";
            this.toolStripMenuItem100Pct.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItem100Pct.Text = "100%";
            this.toolStripMenuItem100Pct.Click += new System.EventHandler(this.toolStripMenuItem100Pct_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonHelp.Image = global::ZenriVel.PixelEditor.Properties.Resources.QuestionMark;
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHelp.Text = "?";
            this.toolStripButtonHelp.ToolTipText = "Shortcut keys";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripButtonEffect
            // 
            this.toolStripButtonEffect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEffect.Name = "toolStripButtonEffect";
            this.toolStripButtonEffect.Size = new System.Drawing.Size(42, 22);
            this.toolStripButtonEffect.Text = "Effect";
            this.toolStripButtonEffect.ToolTipText = "Choose the effect for new cells (E)";
            this.toolStripButtonEffect.Click += new System.EventHandler(this.toolStripButtonEffect_Click);
            // 
            // toolStripLabelEffect
            // 
            this.toolStripLabelEffect.Name = "toolStripLabelEffect";
            this.toolStripLabelEffect.Size = new System.Drawing.Size(59, 22);
            this.toolStripLabelEffect.Text = "(no effect)";
            // 
            // toolStripGrid
            // 
            this.toolStripGrid.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonProps,
            this.toolStripDropDownButtonPropView,
            this.toolStripComboBoxPropViews,
            this.toolStripSeparator3,
            this.toolStripSplitButtonTimingGrid,
            this.toolStripComboBoxTimingGrid,
            this.toolStripSeparator4,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomIn});
            this.toolStripGrid.Location = new System.Drawing.Point(0, 25);
            this.toolStripGrid.Name = "toolStripGrid";
            this.toolStripGrid.Size = new System.Drawing.Size(800, 25);
            this.toolStripGrid.TabIndex = 1;
            // 
            // toolStripDropDownButtonProps
            // 
            this.toolStripDropDownButtonProps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonProps.Name = "toolStripDropDownButtonProps";
            this.toolStripDropDownButtonProps.Size = new System.Drawing.Size(50, 22);
            this.toolStripDropDownButtonProps.Text = "Props";
            this.toolStripDropDownButtonProps.ToolTipText = "Props shown in the grid";
            this.toolStripDropDownButtonProps.DropDownOpening += new System.EventHandler(this.toolStripDropDownButtonProps_DropDownOpening);
            // 
            // toolStripDropDownButtonPropView
            // 
            this.toolStripDropDownButtonPropView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonPropView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addViewToolStripMenuItem,
            this.updateViewToolStripMenuItem,
            this.deleteViewToolStripMenuItem});
            this.toolStripDropDownButtonPropView.Name = "toolStripDropDownButtonPropView";
            this.toolStripDropDownButtonPropView.Size = new System.Drawing.Size(73, 22);
            this.toolStripDropDownButtonPropView.Text = "Prop View";
            // 
            // addViewToolStripMenuItem
            // 
            this.addViewToolStripMenuItem.Name = "addViewToolStripMenuItem";
            this.addViewToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.addViewToolStripMenuItem.Text = "Add View...";
            this.addViewToolStripMenuItem.Click += new System.EventHandler(this.addViewToolStripMenuItem_Click);
            // 
            // updateViewToolStripMenuItem
            // 
            this.updateViewToolStripMenuItem.Name = "updateViewToolStripMenuItem";
            this.updateViewToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.updateViewToolStripMenuItem.Text = "Update View";
            this.updateViewToolStripMenuItem.Click += new System.EventHandler(this.updateViewToolStripMenuItem_Click);
            // 
            // deleteViewToolStripMenuItem
            // 
            this.deleteViewToolStripMenuItem.Name = "deleteViewToolStripMenuItem";
            this.deleteViewToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.deleteViewToolStripMenuItem.Text = "Delete View";
            this.deleteViewToolStripMenuItem.Click += new System.EventHandler(this.deleteViewToolStripMenuItem_Click);
            // 
            // toolStripComboBoxPropViews
            // 
            this.toolStripComboBoxPropViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxPropViews.Name = "toolStripComboBoxPropViews";
            this.toolStripComboBoxPropViews.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBoxPropViews.ToolTipText = "Prop Views";
            this.toolStripComboBoxPropViews.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxPropViews_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSplitButtonTimingGrid
            // 
            this.toolStripSplitButtonTimingGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButtonTimingGrid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockTimingsToolStripMenuItem1,
            this.dragEventsWithTimingsToolStripMenuItem1});
            this.toolStripSplitButtonTimingGrid.Name = "toolStripSplitButtonTimingGrid";
            this.toolStripSplitButtonTimingGrid.Size = new System.Drawing.Size(87, 22);
            this.toolStripSplitButtonTimingGrid.Text = "Timing Grid";
            this.toolStripSplitButtonTimingGrid.ButtonClick += new System.EventHandler(this.toolStripSplitButtonTimingGrid_ButtonClick);
            this.toolStripSplitButtonTimingGrid.DropDownOpening += new System.EventHandler(this.toolStripSplitButtonTimingGrid_DropDownOpening);
            // 
            // lockTimingsToolStripMenuItem1
            // 
            this.lockTimingsToolStripMenuItem1.Name = "lockTimingsToolStripMenuItem1";
            this.lockTimingsToolStripMenuItem1.Size = new System.Drawing.Size(207, 22);
            this.lockTimingsToolStripMenuItem1.Text = "Lock Timings";
            this.lockTimingsToolStripMenuItem1.Click += new System.EventHandler(this.lockTimingsToolStripMenuItem1_Click);
            // 
            // dragEventsWithTimingsToolStripMenuItem1
            // 
            this.dragEventsWithTimingsToolStripMenuItem1.Name = "dragEventsWithTimingsToolStripMenuItem1";
            this.dragEventsWithTimingsToolStripMenuItem1.Size = new System.Drawing.Size(207, 22);
            this.dragEventsWithTimingsToolStripMenuItem1.Text = "Drag Events With Timings";
            this.dragEventsWithTimingsToolStripMenuItem1.Click += new System.EventHandler(this.dragEventsWithTimingsToolStripMenuItem1_Click);
            // 
            // toolStripComboBoxTimingGrid
            // 
            this.toolStripComboBoxTimingGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxTimingGrid.Name = "toolStripComboBoxTimingGrid";
            this.toolStripComboBoxTimingGrid.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBoxTimingGrid.ToolTipText = "Timing grid";
            this.toolStripComboBoxTimingGrid.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxTimingGrid_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(56, 22);
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 50);
            this.splitContainer1.Name = "splitContainerGrid";   // FormLocations restores splitters by name: not the main window's splitContainer1
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ListBoxProps);
            this.splitContainer1.Panel1.Controls.Add(this.panelListSpacer);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.glControlGrid);
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBarGrid);
            this.splitContainer1.Panel2.Controls.Add(this.timelineControl);
            this.splitContainer1.Panel2.Controls.Add(this.vScrollBarGrid);
            this.splitContainer1.Size = new System.Drawing.Size(800, 350);
            this.splitContainer1.SplitterDistance = 160;
            this.splitContainer1.TabIndex = 2;
            // 
            // ListBoxProps
            // 
            this.ListBoxProps.ContextMenuStrip = this.contextMenuStripProps;
            this.ListBoxProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxProps.IntegralHeight = false;
            this.ListBoxProps.Location = new System.Drawing.Point(0, 24);
            this.ListBoxProps.Name = "ListBoxProps";
            this.ListBoxProps.Size = new System.Drawing.Size(160, 326);
            this.ListBoxProps.TabIndex = 1;
            this.ListBoxProps.SelectedIndexChanged += new System.EventHandler(this.ListBoxProps_SelectedIndexChanged);
            this.ListBoxProps.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxProps_MouseDoubleClick);
            this.ListBoxProps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBoxProps_MouseDown);
            // 
            // contextMenuStripProps
            // 
            this.contextMenuStripProps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playAllPropToolStripMenuItem,
            this.playVisiblePropToolStripMenuItem,
            this.playFromHerePropToolStripMenuItem,
            this.playToHerePropToolStripMenuItem,
            this.stopPropToolStripMenuItem});
            this.contextMenuStripProps.Name = "contextMenuStripProps";
            this.contextMenuStripProps.Size = new System.Drawing.Size(153, 114);
            // 
            // playAllPropToolStripMenuItem
            // 
            this.playAllPropToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_all;
            this.playAllPropToolStripMenuItem.Name = "playAllPropToolStripMenuItem";
            this.playAllPropToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.playAllPropToolStripMenuItem.Tag = ZenriVel.PixelEditor.Core.PlaybackRange.full;
            this.playAllPropToolStripMenuItem.Text = "Play All";
            this.playAllPropToolStripMenuItem.Click += new System.EventHandler(this.playPropToolStripMenuItem_Click);
            // 
            // playVisiblePropToolStripMenuItem
            // 
            this.playVisiblePropToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_visible;
            this.playVisiblePropToolStripMenuItem.Name = "playVisiblePropToolStripMenuItem";
            this.playVisiblePropToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.playVisiblePropToolStripMenuItem.Tag = ZenriVel.PixelEditor.Core.PlaybackRange.visible;
            this.playVisiblePropToolStripMenuItem.Text = "Play Visible";
            this.playVisiblePropToolStripMenuItem.Click += new System.EventHandler(this.playPropToolStripMenuItem_Click);
            // 
            // playFromHerePropToolStripMenuItem
            // 
            this.playFromHerePropToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_from_here;
            this.playFromHerePropToolStripMenuItem.Name = "playFromHerePropToolStripMenuItem";
            this.playFromHerePropToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.playFromHerePropToolStripMenuItem.Tag = ZenriVel.PixelEditor.Core.PlaybackRange.visible2end;
            this.playFromHerePropToolStripMenuItem.Text = "Play From Here";
            this.playFromHerePropToolStripMenuItem.Click += new System.EventHandler(this.playPropToolStripMenuItem_Click);
            // 
            // playToHerePropToolStripMenuItem
            // 
            this.playToHerePropToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.play_to_here;
            this.playToHerePropToolStripMenuItem.Name = "playToHerePropToolStripMenuItem";
            this.playToHerePropToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.playToHerePropToolStripMenuItem.Tag = ZenriVel.PixelEditor.Core.PlaybackRange.beginning2visible;
            this.playToHerePropToolStripMenuItem.Text = "Play To Here";
            this.playToHerePropToolStripMenuItem.Click += new System.EventHandler(this.playPropToolStripMenuItem_Click);
            // 
            // stopPropToolStripMenuItem
            // 
            this.stopPropToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.stop;
            this.stopPropToolStripMenuItem.Name = "stopPropToolStripMenuItem";
            this.stopPropToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.stopPropToolStripMenuItem.Text = "Stop";
            this.stopPropToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // panelListSpacer
            // 
            this.panelListSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListSpacer.Location = new System.Drawing.Point(0, 0);
            this.panelListSpacer.Name = "panelListSpacer";
            this.panelListSpacer.Size = new System.Drawing.Size(160, 24);
            this.panelListSpacer.TabIndex = 0;
            // 
            // glControlGrid
            // 
            this.glControlGrid.AllowDrop = true;
            this.glControlGrid.BackColor = System.Drawing.Color.Black;
            this.glControlGrid.ContextMenuStrip = this.contextMenuStripGrid;
            this.glControlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControlGrid.Location = new System.Drawing.Point(0, 24);
            this.glControlGrid.Name = "glControlGrid";
            this.glControlGrid.Size = new System.Drawing.Size(619, 309);
            this.glControlGrid.TabIndex = 3;
            this.glControlGrid.VSync = false;
            this.glControlGrid.Load += new System.EventHandler(this.glControlGrid_Load);
            this.glControlGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.glControlGrid_DragDrop);
            this.glControlGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.glControlGrid_DragEnter);
            this.glControlGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.glControlGrid_Paint);
            this.glControlGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.glControlGrid_MouseDoubleClick);
            this.glControlGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControlGrid_MouseDown);
            this.glControlGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControlGrid_MouseMove);
            this.glControlGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControlGrid_MouseUp);
            this.glControlGrid.Resize += new System.EventHandler(this.glControlGrid_Resize);
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onToolStripMenuItem,
            this.rampUpToolStripMenuItem,
            this.rampDownToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.toolStripSeparator5,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.pasteModeToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator6,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator7,
            this.timingMarkToolStripMenuItem});
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            this.contextMenuStripGrid.Size = new System.Drawing.Size(181, 286);
            this.contextMenuStripGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripGrid_Opening);
            // 
            // onToolStripMenuItem
            // 
            this.onToolStripMenuItem.Name = "onToolStripMenuItem";
            this.onToolStripMenuItem.ShortcutKeyDisplayString = "N";
            this.onToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.onToolStripMenuItem.Text = "On";
            this.onToolStripMenuItem.Click += new System.EventHandler(this.onToolStripMenuItem_Click);
            // 
            // rampUpToolStripMenuItem
            // 
            this.rampUpToolStripMenuItem.Name = "rampUpToolStripMenuItem";
            this.rampUpToolStripMenuItem.ShortcutKeyDisplayString = "U";
            this.rampUpToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.rampUpToolStripMenuItem.Text = "Ramp Up";
            this.rampUpToolStripMenuItem.Click += new System.EventHandler(this.rampUpToolStripMenuItem_Click);
            // 
            // rampDownToolStripMenuItem
            // 
            this.rampDownToolStripMenuItem.Name = "rampDownToolStripMenuItem";
            this.rampDownToolStripMenuItem.ShortcutKeyDisplayString = "D";
            this.rampDownToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.rampDownToolStripMenuItem.Text = "Ramp Down";
            this.rampDownToolStripMenuItem.Click += new System.EventHandler(this.rampDownToolStripMenuItem_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.ShortcutKeyDisplayString = "Shift+M";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.modifyToolStripMenuItem.Text = "Modify...";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.modifyToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.tsCut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.tsCopy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.tsPaste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // pasteModeToolStripMenuItem
            // 
            this.pasteModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteByCellToolStripMenuItem,
            this.pasteByTimeToolStripMenuItem,
            this.stretchToFitToolStripMenuItem,
            this.repeatToFitToolStripMenuItem});
            this.pasteModeToolStripMenuItem.Name = "pasteModeToolStripMenuItem";
            this.pasteModeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteModeToolStripMenuItem.Text = "Paste Mode";
            // 
            // pasteByCellToolStripMenuItem
            // 
            this.pasteByCellToolStripMenuItem.Name = "pasteByCellToolStripMenuItem";
            this.pasteByCellToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.pasteByCellToolStripMenuItem.Tag = ZenriVel.PixelEditor.PasteMode.PasteByCell;
            this.pasteByCellToolStripMenuItem.Text = "By Cell";
            this.pasteByCellToolStripMenuItem.Click += new System.EventHandler(this.pasteModeToolStripMenuItem_Click);
            // 
            // pasteByTimeToolStripMenuItem
            // 
            this.pasteByTimeToolStripMenuItem.Name = "pasteByTimeToolStripMenuItem";
            this.pasteByTimeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.pasteByTimeToolStripMenuItem.Tag = ZenriVel.PixelEditor.PasteMode.PasteByTime;
            this.pasteByTimeToolStripMenuItem.Text = "By Time";
            this.pasteByTimeToolStripMenuItem.Click += new System.EventHandler(this.pasteModeToolStripMenuItem_Click);
            // 
            // stretchToFitToolStripMenuItem
            // 
            this.stretchToFitToolStripMenuItem.Name = "stretchToFitToolStripMenuItem";
            this.stretchToFitToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.stretchToFitToolStripMenuItem.Tag = ZenriVel.PixelEditor.PasteMode.StretchToFit;
            this.stretchToFitToolStripMenuItem.Text = "Stretch To Fit";
            this.stretchToFitToolStripMenuItem.Click += new System.EventHandler(this.pasteModeToolStripMenuItem_Click);
            // 
            // repeatToFitToolStripMenuItem
            // 
            this.repeatToFitToolStripMenuItem.Name = "repeatToFitToolStripMenuItem";
            this.repeatToFitToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.repeatToFitToolStripMenuItem.Tag = ZenriVel.PixelEditor.PasteMode.RepeatToFit;
            this.repeatToFitToolStripMenuItem.Text = "Repeat To Fit";
            this.repeatToFitToolStripMenuItem.Click += new System.EventHandler(this.pasteModeToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(177, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.Undo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::ZenriVel.PixelEditor.Properties.Resources.Redo;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(177, 6);
            // 
            // timingMarkToolStripMenuItem
            // 
            this.timingMarkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTimingMarkToolStripMenuItem,
            this.deleteTimingMarkToolStripMenuItem});
            this.timingMarkToolStripMenuItem.Name = "timingMarkToolStripMenuItem";
            this.timingMarkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.timingMarkToolStripMenuItem.Text = "Timing Mark";
            // 
            // addTimingMarkToolStripMenuItem
            // 
            this.addTimingMarkToolStripMenuItem.Name = "addTimingMarkToolStripMenuItem";
            this.addTimingMarkToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.addTimingMarkToolStripMenuItem.Text = "Add";
            this.addTimingMarkToolStripMenuItem.Click += new System.EventHandler(this.addTimingMarkToolStripMenuItem_Click);
            // 
            // deleteTimingMarkToolStripMenuItem
            // 
            this.deleteTimingMarkToolStripMenuItem.Name = "deleteTimingMarkToolStripMenuItem";
            this.deleteTimingMarkToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteTimingMarkToolStripMenuItem.Text = "Delete";
            this.deleteTimingMarkToolStripMenuItem.Click += new System.EventHandler(this.deleteTimingMarkToolStripMenuItem_Click);
            // 
            // hScrollBarGrid
            // 
            this.hScrollBarGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBarGrid.Location = new System.Drawing.Point(0, 333);
            this.hScrollBarGrid.Name = "hScrollBarGrid";
            this.hScrollBarGrid.Size = new System.Drawing.Size(619, 17);
            this.hScrollBarGrid.TabIndex = 2;
            this.hScrollBarGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarGrid_Scroll);
            // 
            // timelineControl
            // 
            this.timelineControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.timelineControl.Location = new System.Drawing.Point(0, 0);
            this.timelineControl.Name = "timelineControl";
            this.timelineControl.Size = new System.Drawing.Size(619, 24);
            this.timelineControl.TabIndex = 1;
            this.timelineControl.VisibleRangeChanged += new System.EventHandler(this.timelineControl_VisibleRangeChanged);
            this.timelineControl.Resize += new System.EventHandler(this.timelineControl_Resize);
            // 
            // vScrollBarGrid
            // 
            this.vScrollBarGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBarGrid.Location = new System.Drawing.Point(619, 0);
            this.vScrollBarGrid.Name = "vScrollBarGrid";
            this.vScrollBarGrid.Size = new System.Drawing.Size(17, 350);
            this.vScrollBarGrid.TabIndex = 0;
            this.vScrollBarGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarGrid_Scroll);
            // 
            // PE_SequenceTab_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripGrid);
            this.Controls.Add(this.toolStripPlay);
            this.Name = "PE_SequenceTab_Control";
            this.Size = new System.Drawing.Size(800, 400);
            this.toolStripPlay.ResumeLayout(false);
            this.toolStripPlay.PerformLayout();
            this.toolStripGrid.ResumeLayout(false);
            this.toolStripGrid.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStripProps.ResumeLayout(false);
            this.contextMenuStripGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripPlay;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlayAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlayVisible;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlayFromHere;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlayToHere;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPreview;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonPreview;
        private System.Windows.Forms.ToolStripMenuItem previewDesignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonBrightness;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem40Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem50Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem60Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem70Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem80Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem90Pct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem100Pct;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripButton toolStripButtonEffect;
        private System.Windows.Forms.ToolStripLabel toolStripLabelEffect;
        private System.Windows.Forms.ToolStrip toolStripGrid;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonProps;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonPropView;
        private System.Windows.Forms.ToolStripMenuItem addViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxPropViews;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonTimingGrid;
        private System.Windows.Forms.ToolStripMenuItem lockTimingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dragEventsWithTimingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxTimingGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ZenriVel.PixelEditor.Controls.PE_ListBox_NoScroll ListBoxProps;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripProps;
        private System.Windows.Forms.ToolStripMenuItem playAllPropToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVisiblePropToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playFromHerePropToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playToHerePropToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopPropToolStripMenuItem;
        private System.Windows.Forms.Panel panelListSpacer;
        private OpenTK.GLControl glControlGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripMenuItem onToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rampUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rampDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteByCellToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteByTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stretchToFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repeatToFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem timingMarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTimingMarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTimingMarkToolStripMenuItem;
        private System.Windows.Forms.HScrollBar hScrollBarGrid;
        private SelroVoControls.TimelineControl timelineControl;
        private System.Windows.Forms.VScrollBar vScrollBarGrid;
    }
}
