namespace ZenriVel.PixelEditor
{
    partial class Form1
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
            if (dispatchTimer != null)
            {
                dispatchTimer.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.glControl1 = new OpenTK.GLControl();
            this.glControl2 = new OpenTK.GLControl();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveIntensityStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDesignViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignPreviewToSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeWaveformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mediumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xLightsImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromSequenceEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSequenceFromSequenceEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managePreviewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlLightstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewPlaybackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noPreviewOnPlaybackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayPreviewOnMainWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayPreviewInSeparateWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showBackgroundImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceRefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.welcomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitZenriVelOnTheWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlSeq = new System.Windows.Forms.TabControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogSeq = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlSeq);
            this.splitContainer1.Size = new System.Drawing.Size(565, 419);
            this.splitContainer1.SplitterDistance = 156;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 24);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.glControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.glControl2);
            this.splitContainer2.Size = new System.Drawing.Size(565, 132);
            this.splitContainer2.SplitterDistance = 340;
            this.splitContainer2.TabIndex = 2;
            // 
            // glControl1
            // 
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.Location = new System.Drawing.Point(0, 0);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(338, 130);
            this.glControl1.TabIndex = 1;
            this.glControl1.TabStop = false;
            this.glControl1.VSync = false;
            this.glControl1.Load += new System.EventHandler(this.gl_Load);
            this.glControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl1_Paint);
            this.glControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseDown);
            this.glControl1.Resize += new System.EventHandler(this.gl_Resize);
            // 
            // glControl2
            // 
            this.glControl2.AutoSize = true;
            this.glControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.glControl2.BackColor = System.Drawing.Color.Black;
            this.glControl2.ContextMenuStrip = this.contextMenuStrip2;
            this.glControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl2.Location = new System.Drawing.Point(0, 0);
            this.glControl2.Name = "glControl2";
            this.glControl2.Size = new System.Drawing.Size(219, 130);
            this.glControl2.TabIndex = 3;
            this.glControl2.TabStop = false;
            this.glControl2.VSync = false;
            this.glControl2.Load += new System.EventHandler(this.gl_Load);
            this.glControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl2_Paint);
            this.glControl2.Resize += new System.EventHandler(this.gl_Resize);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.ShowImageMargin = false;
            this.contextMenuStrip2.Size = new System.Drawing.Size(78, 26);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(77, 22);
            this.copyToolStripMenuItem2.Text = "Copy";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.copyToolStripMenuItem2_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sequenceToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(565, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.recentFilesToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveCopyToolStripMenuItem,
            this.saveIntensityStripMenuItem,
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.file1ToolStripMenuItem,
            this.file2ToolStripMenuItem,
            this.file3ToolStripMenuItem,
            this.file4ToolStripMenuItem,
            this.file5ToolStripMenuItem,
            this.file6ToolStripMenuItem,
            this.file7ToolStripMenuItem,
            this.file8ToolStripMenuItem});
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent Files";
            // 
            // file1ToolStripMenuItem
            // 
            this.file1ToolStripMenuItem.Name = "file1ToolStripMenuItem";
            this.file1ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file1ToolStripMenuItem.Text = "File 1";
            this.file1ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file2ToolStripMenuItem
            // 
            this.file2ToolStripMenuItem.Name = "file2ToolStripMenuItem";
            this.file2ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file2ToolStripMenuItem.Text = "File 2";
            this.file2ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file3ToolStripMenuItem
            // 
            this.file3ToolStripMenuItem.Name = "file3ToolStripMenuItem";
            this.file3ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file3ToolStripMenuItem.Text = "File 3";
            this.file3ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file4ToolStripMenuItem
            // 
            this.file4ToolStripMenuItem.Name = "file4ToolStripMenuItem";
            this.file4ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file4ToolStripMenuItem.Text = "File 4";
            this.file4ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file5ToolStripMenuItem
            // 
            this.file5ToolStripMenuItem.Name = "file5ToolStripMenuItem";
            this.file5ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file5ToolStripMenuItem.Text = "File 5";
            this.file5ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file6ToolStripMenuItem
            // 
            this.file6ToolStripMenuItem.Name = "file6ToolStripMenuItem";
            this.file6ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file6ToolStripMenuItem.Text = "File 6";
            this.file6ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file7ToolStripMenuItem
            // 
            this.file7ToolStripMenuItem.Name = "file7ToolStripMenuItem";
            this.file7ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file7ToolStripMenuItem.Text = "File 7";
            this.file7ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file8ToolStripMenuItem
            // 
            this.file8ToolStripMenuItem.Name = "file8ToolStripMenuItem";
            this.file8ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file8ToolStripMenuItem.Text = "File 8";
            this.file8ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveCopyToolStripMenuItem
            // 
            this.saveCopyToolStripMenuItem.Name = "saveCopyToolStripMenuItem";
            this.saveCopyToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveCopyToolStripMenuItem.Text = "Save As";
            this.saveCopyToolStripMenuItem.Click += new System.EventHandler(this.saveCopyToolStripMenuItem_Click);
            // 
            // saveIntensityStripMenuItem
            // 
            this.saveIntensityStripMenuItem.Name = "saveIntensityStripMenuItem";
            this.saveIntensityStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveIntensityStripMenuItem.Text = "Save Intensity Data";
            this.saveIntensityStripMenuItem.Click += new System.EventHandler(this.saveIntensityStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // sequenceToolStripMenuItem
            // 
            this.sequenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDesignViewToolStripMenuItem,
            this.assignPreviewToSequenceToolStripMenuItem,
            this.sizeWaveformToolStripMenuItem,
            this.importToolStripMenuItem});
            this.sequenceToolStripMenuItem.Name = "sequenceToolStripMenuItem";
            this.sequenceToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.sequenceToolStripMenuItem.Text = "Sequence";
            // 
            // openDesignViewToolStripMenuItem
            // 
            this.openDesignViewToolStripMenuItem.Name = "openDesignViewToolStripMenuItem";
            this.openDesignViewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.openDesignViewToolStripMenuItem.Text = "Preview Design";
            this.openDesignViewToolStripMenuItem.Click += new System.EventHandler(this.openDesignViewToolStripMenuItem_Click);
            // 
            // assignPreviewToSequenceToolStripMenuItem
            // 
            this.assignPreviewToSequenceToolStripMenuItem.Name = "assignPreviewToSequenceToolStripMenuItem";
            this.assignPreviewToSequenceToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.assignPreviewToSequenceToolStripMenuItem.Text = "Assign Preview";
            this.assignPreviewToSequenceToolStripMenuItem.Click += new System.EventHandler(this.assignPreviewToSequenceToolStripMenuItem_Click);
            // 
            // sizeWaveformToolStripMenuItem
            // 
            this.sizeWaveformToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideToolStripMenuItem,
            this.smallToolStripMenuItem,
            this.mediumToolStripMenuItem,
            this.largeToolStripMenuItem});
            this.sizeWaveformToolStripMenuItem.Name = "sizeWaveformToolStripMenuItem";
            this.sizeWaveformToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.sizeWaveformToolStripMenuItem.Text = "Waveform";
            this.sizeWaveformToolStripMenuItem.DropDownOpening += new System.EventHandler(this.sizeWaveformToolStripMenuItem_DropDownOpening);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // smallToolStripMenuItem
            // 
            this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
            this.smallToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.smallToolStripMenuItem.Text = "Small";
            this.smallToolStripMenuItem.Click += new System.EventHandler(this.smallToolStripMenuItem_Click);
            // 
            // mediumToolStripMenuItem
            // 
            this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
            this.mediumToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.mediumToolStripMenuItem.Text = "Medium";
            this.mediumToolStripMenuItem.Click += new System.EventHandler(this.mediumToolStripMenuItem_Click);
            // 
            // largeToolStripMenuItem
            // 
            this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
            this.largeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.largeToolStripMenuItem.Text = "Large";
            this.largeToolStripMenuItem.Click += new System.EventHandler(this.largeToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xLightsImportToolStripMenuItem,
            this.importFromSequenceEditorToolStripMenuItem,
            this.removeSequenceFromSequenceEditorToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.importToolStripMenuItem.Text = "Migration Tools";
            // 
            // xLightsImportToolStripMenuItem
            // 
            this.xLightsImportToolStripMenuItem.Name = "xLightsImportToolStripMenuItem";
            this.xLightsImportToolStripMenuItem.Size = new System.Drawing.Size(333, 22);
            this.xLightsImportToolStripMenuItem.Text = "Import from xLights 3";
            this.xLightsImportToolStripMenuItem.Click += new System.EventHandler(this.xLightsImportToolStripMenuItem_Click);
            // 
            // importFromSequenceEditorToolStripMenuItem
            // 
            this.importFromSequenceEditorToolStripMenuItem.Name = "importFromSequenceEditorToolStripMenuItem";
            this.importFromSequenceEditorToolStripMenuItem.Size = new System.Drawing.Size(333, 22);
            this.importFromSequenceEditorToolStripMenuItem.Text = "Import from Sequence Editor";
            this.importFromSequenceEditorToolStripMenuItem.Click += new System.EventHandler(this.importFromSequenceEditorToolStripMenuItem_Click);
            // 
            // removeSequenceFromSequenceEditorToolStripMenuItem
            // 
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Name = "removeSequenceFromSequenceEditorToolStripMenuItem";
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Size = new System.Drawing.Size(333, 22);
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Text = "Remove prop channel data from Sequence Editor";
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Click += new System.EventHandler(this.removeChannelsFromSequenceEditorToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managePreviewsToolStripMenuItem,
            this.effectGeneratorToolStripMenuItem,
            this.controlLightstToolStripMenuItem,
            this.previewPlaybackToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.viewToolStripMenuItem.Text = "Tools";
            // 
            // managePreviewsToolStripMenuItem
            // 
            this.managePreviewsToolStripMenuItem.Name = "managePreviewsToolStripMenuItem";
            this.managePreviewsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.managePreviewsToolStripMenuItem.Text = "Manage Previews";
            this.managePreviewsToolStripMenuItem.Click += new System.EventHandler(this.managePreviewsToolStripMenuItem_Click);
            // 
            // effectGeneratorToolStripMenuItem
            // 
            this.effectGeneratorToolStripMenuItem.Name = "effectGeneratorToolStripMenuItem";
            this.effectGeneratorToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.effectGeneratorToolStripMenuItem.Text = "Effect Generator";
            this.effectGeneratorToolStripMenuItem.Click += new System.EventHandler(this.effectGeneratorToolStripMenuItem_Click);
            // 
            // controlLightstToolStripMenuItem
            // 
            this.controlLightstToolStripMenuItem.CheckOnClick = true;
            this.controlLightstToolStripMenuItem.Name = "controlLightstToolStripMenuItem";
            this.controlLightstToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.controlLightstToolStripMenuItem.Text = "Control Lights";
            this.controlLightstToolStripMenuItem.Click += new System.EventHandler(this.controlLightstToolStripMenuItem_Click);
            // 
            // previewPlaybackToolStripMenuItem
            // 
            this.previewPlaybackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noPreviewOnPlaybackToolStripMenuItem,
            this.displayPreviewOnMainWindowToolStripMenuItem,
            this.displayPreviewInSeparateWindowToolStripMenuItem,
            this.toolStripSeparator1,
            this.showBackgroundImageToolStripMenuItem,
            this.forceRefreshToolStripMenuItem});
            this.previewPlaybackToolStripMenuItem.Name = "previewPlaybackToolStripMenuItem";
            this.previewPlaybackToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.previewPlaybackToolStripMenuItem.Text = "Preview Playback";
            this.previewPlaybackToolStripMenuItem.DropDownOpening += new System.EventHandler(this.previewPlaybackToolStripMenuItem_DropDownOpening);
            // 
            // noPreviewOnPlaybackToolStripMenuItem
            // 
            this.noPreviewOnPlaybackToolStripMenuItem.Name = "noPreviewOnPlaybackToolStripMenuItem";
            this.noPreviewOnPlaybackToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.noPreviewOnPlaybackToolStripMenuItem.Text = "No preview on playback";
            this.noPreviewOnPlaybackToolStripMenuItem.Click += new System.EventHandler(this.noPreviewOnPlaybackToolStripMenuItem_Click);
            // 
            // displayPreviewOnMainWindowToolStripMenuItem
            // 
            this.displayPreviewOnMainWindowToolStripMenuItem.Name = "displayPreviewOnMainWindowToolStripMenuItem";
            this.displayPreviewOnMainWindowToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.displayPreviewOnMainWindowToolStripMenuItem.Text = "Display preview on main window";
            this.displayPreviewOnMainWindowToolStripMenuItem.Click += new System.EventHandler(this.displayPreviewOnMainWindowToolStripMenuItem_Click);
            // 
            // displayPreviewInSeparateWindowToolStripMenuItem
            // 
            this.displayPreviewInSeparateWindowToolStripMenuItem.Name = "displayPreviewInSeparateWindowToolStripMenuItem";
            this.displayPreviewInSeparateWindowToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.displayPreviewInSeparateWindowToolStripMenuItem.Text = "Display preview in separate window";
            this.displayPreviewInSeparateWindowToolStripMenuItem.Click += new System.EventHandler(this.displayPreviewInSeparateWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(258, 6);
            // 
            // showBackgroundImageToolStripMenuItem
            // 
            this.showBackgroundImageToolStripMenuItem.Name = "showBackgroundImageToolStripMenuItem";
            this.showBackgroundImageToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.showBackgroundImageToolStripMenuItem.Text = "Show background image";
            this.showBackgroundImageToolStripMenuItem.Click += new System.EventHandler(this.showBackgroundImageToolStripMenuItem_Click);
            // 
            // forceRefreshToolStripMenuItem
            // 
            this.forceRefreshToolStripMenuItem.Name = "forceRefreshToolStripMenuItem";
            this.forceRefreshToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.forceRefreshToolStripMenuItem.Text = "Force refresh";
            this.forceRefreshToolStripMenuItem.Click += new System.EventHandler(this.forceRefreshToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewHelpToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.welcomeToolStripMenuItem,
            this.visitZenriVelOnTheWebToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // viewHelpToolStripMenuItem
            // 
            this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
            this.viewHelpToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.viewHelpToolStripMenuItem.Text = "Contents";
            this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            this.indexToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.indexToolStripMenuItem.Text = "Index";
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // welcomeToolStripMenuItem
            // 
            this.welcomeToolStripMenuItem.Name = "welcomeToolStripMenuItem";
            this.welcomeToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.welcomeToolStripMenuItem.Text = "Welcome";
            this.welcomeToolStripMenuItem.Click += new System.EventHandler(this.welcomeToolStripMenuItem_Click);
            // 
            // visitZenriVelOnTheWebToolStripMenuItem
            // 
            this.visitZenriVelOnTheWebToolStripMenuItem.Name = "visitZenriVelOnTheWebToolStripMenuItem";
            this.visitZenriVelOnTheWebToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.visitZenriVelOnTheWebToolStripMenuItem.Text = "Visit ZenriVel on the Web";
            this.visitZenriVelOnTheWebToolStripMenuItem.Click += new System.EventHandler(this.visitZenriVelOnTheWebToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.aboutToolStripMenuItem.Text = "About the ZenriVel Pixel Editor";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tabControlSeq
            // 
            this.tabControlSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSeq.Location = new System.Drawing.Point(0, 0);
            this.tabControlSeq.Name = "tabControlSeq";
            this.tabControlSeq.SelectedIndex = 0;
            this.tabControlSeq.ShowToolTips = true;
            this.tabControlSeq.Size = new System.Drawing.Size(563, 257);
            this.tabControlSeq.TabIndex = 0;
            this.tabControlSeq.SelectedIndexChanged += new System.EventHandler(this.tabControlSeq_SelectedIndexChanged);
            this.tabControlSeq.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlSeq_Deselecting);
            this.tabControlSeq.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabControlSeq_ControlAdded);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(78, 26);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(77, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // openFileDialogSeq
            // 
            this.openFileDialogSeq.Filter = "RALLEREX Sequence (*.lms, *.las)|*.lms;*.las";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 419);
            this.Controls.Add(this.splitContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.SaveLocationID = "FormBase";
            this.Text = "ZenriVel Pixel Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlSeq;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialogSeq;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDesignViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignPreviewToSequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem effectGeneratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeWaveformToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managePreviewsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveIntensityStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xLightsImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlLightstToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCopyToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private OpenTK.GLControl glControl1;
        private OpenTK.GLControl glControl2;
        private System.Windows.Forms.ToolStripMenuItem welcomeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFromSequenceEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSequenceFromSequenceEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewPlaybackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noPreviewOnPlaybackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayPreviewOnMainWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayPreviewInSeparateWindowToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem forceRefreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showBackgroundImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitZenriVelOnTheWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
    }
}
