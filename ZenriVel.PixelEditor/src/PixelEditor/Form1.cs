/*
 * Main editor window: it keeps one tab per open sequence file, two OpenGL views that every tab
 * draws into, and menus that mostly forward to the selected tab's PE_SequenceTab_Control.
 * Form1_Load prepares the data folders, effect plugins, dimming curves and shared XML settings,
 * checks the OpenGL version, and only if that passes starts a multimedia timer whose ticks drive
 * either the effect generator or the current tab. CurrentSeqTabCtl is the shared state that ties
 * this together: opening a file or changing tabs sets it, closing a tab clears it, and the paint
 * handlers, menu handlers and timer thread all read it. Preview placement and refresh options are
 * kept in PE_Registry, while previews, palettes, effect settings and recent files are saved
 * through SharedObjects when the form closes, after every tab with unsaved changes has been
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Linq;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    public partial class Form1 : FormBase
    {
        /// <summary>
        /// Load flags for the two GL views: index 0 is glControl1 and index 1 is glControl2.
        /// gl_Load sets them, and the paint handlers draw nothing until their flag is true.
        /// </summary>
        private bool[] GL_loaded = new bool[] { false, false };

        /// <summary>
        /// Recent-file list. It is registered with SharedObjects in Form1_Load, so it is read and
        /// saved along with the other shared settings.
        /// </summary>
        private MRUFileCollection mruFiles = new MRUFileCollection();
        /// <summary>
        /// False only when SharedObjects.Load reports no settings file; Form1_Shown then opens the
        /// welcome window once.
        /// </summary>
        private bool settingsExists = true;

        /// <summary>
        /// The separate preview window is created with the form and only shown or hidden
        /// afterwards, never recreated.
        /// </summary>
        private FormPreviewPlay playbackForm = new FormPreviewPlay();

        /// <summary>
        /// Stays null when the OpenGL version check fails, so Form1_FormClosing checks for null
        /// before stopping it.
        /// </summary>
        private System.Timers.MultimediaTimer dispatchTimer = null;
        private FormEffectGenerator effectDialog;

        private BelreRa.enumFeatureLevel RALLEREXFeatureLevel;
        private string RALLEREXFeatureLevelName;
        private string RALLEREXLicenseHolder;
        private string RALLEREXAppVersion;
        private bool RALLEREXSupportIntensityFiles;
        private string helpFileName;

        /// <summary>
        /// Both playback options start from the values stored in PE_Registry; their properties
        /// below write back only when a value changes.
        /// </summary>
        private bool m_ForcePlaybackRefresh = PE_Registry.ForcePlaybackRefresh;
        private PlaybackLocationEnum m_PlaybackLocation = PE_Registry.PlaybackLocation;

        /// <summary>
        /// Re-entry guard for dispatchTimer_Elapsed: 1 while a tick is running, 0 otherwise,
        /// changed only through Interlocked.
        /// </summary>
        int m_usingTimer;

        /// <summary>
        /// Name of the thumbnail last clicked in glControl1. The left-view context menu's Copy item
        /// uses it later.
        /// </summary>
        string m_LastEffect = String.Empty;

        /// <summary>
        /// Control of the selected tab, or null when no tab is selected. The timer thread reads it
        /// as well as the UI thread.
        /// </summary>
        PE_SequenceTab_Control CurrentSeqTabCtl = null;

        public Form1() 
        {
            InitializeComponent();

            ZenriVel.DotNetShared.CommClient.AppIdentity = "Pixel Editor";
            // The designer never sets this item's Checked, so it starts unchecked and light
            // control starts disabled until the user ticks Tools > Control Lights.
            ZenriVel.DotNetShared.CommClient.Enabled = controlLightstToolStripMenuItem.Checked;
            ZenriVel.DotNetShared.CommClient.ConnectionFailure += new EventHandler(CommClient_ConnectionFailure);
            // No tab exists yet, so this disables the Sequence and Save items.
            EnableMenuItems();

            for (int c = 0; c < GL_loaded.Length; c++)
            {
                GL_loaded[c] = false;
            }

            helpFileName = Path.Combine(Application.StartupPath, "RALLEREXHelp.chm");
        }
        string GetAppVersion()
        {
            System.Version appVersion = new Version(Application.ProductVersion);
            return appVersion.Major + "." + appVersion.Minor + "." + appVersion.Revision;
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // The playback window needs this back-reference to call PreviewPlay_Paint and
            // UpdateBrightness.
            playbackForm.MainWindow = this;
            if (PlaybackLocation == PlaybackLocationEnum.SeparateWindow)
            {
                playbackForm.Show();
            }
            string dataDir = RALLEREXPath.GetDirectory(enumRALLEREXPathID.ProgramDataFolder);
            string PEdataDir = Path.Combine(dataDir, "PixelEditor");
            if (!Directory.Exists(PEdataDir))
            {
                Directory.CreateDirectory(PEdataDir);
            }
            string PluginDir = Path.Combine(PEdataDir, "EffectPlugins");
            if (!Directory.Exists(PluginDir))
            {
                Directory.CreateDirectory(PluginDir);
            }
            string CurvesDir = Path.Combine(PEdataDir, "Curves");
            if (!Directory.Exists(CurvesDir))
            {
                Directory.CreateDirectory(CurvesDir);
                // Default curve files are written only when the Curves folder is first created; an
                // existing folder is left as it is, even if it is empty.
                DimmingCurveCollection.WriteDefaultCurveFiles(CurvesDir);
            }

            string settingsFileName = "SelroVoData.xml";

            // Move old file
            string oldSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZenriVel", settingsFileName);
            string newSettingsFile = Path.Combine(PEdataDir, settingsFileName);
            // Moves the file only when no file exists in the new folder, so settings already there
            // are never overwritten.
            if (File.Exists(oldSettingsFile) && !File.Exists(newSettingsFile))
            {
                File.Move(oldSettingsFile, newSettingsFile);
                MessageBox.Show(this, "Preview data file moved from:\n\n" + oldSettingsFile + "\n\nto:\n\n" + newSettingsFile,
                                    "Pixel Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            openFileDialogSeq.InitialDirectory = RALLEREXPath.GetDirectory(enumRALLEREXPathID.SequenceFolder);

            // Plugins load before the effect generator is created and before the shared settings
            // are read.
            string errors = rgbEffectsClass.LoadEffectPlugins(PluginDir);
            if (!String.IsNullOrEmpty(errors))
            {
                MessageBox.Show(this, "An error occurred while loading effect plugins:\n\n" + errors, "Pixel Editor");
            }
            DimmingCurveCollection.LoadCurves(CurvesDir);

            effectDialog = new FormEffectGenerator();

            // The file name must be set and every collection registered before ReadSharedXML,
            // because SharedObjects.Load fills the registered collections from that file.
            SharedObjects.SharedXmlFileName = newSettingsFile;
            SharedObjects.AddCollection(SharedObjects.previews);
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.AddCollection(effectDialog);
            SharedObjects.AddCollection(mruFiles);
            // ReadSharedXML returns true after a failed read, so the welcome window opens only
            // when the file was simply missing.
            settingsExists = ReadSharedXML();
            UpdateMRUMenu();

            BelreRa.Activation activation = new BelreRa.Activation();
            RALLEREXFeatureLevel = activation.FeatureLevel;
            RALLEREXFeatureLevelName = activation.FeatureLevelName;
            RALLEREXLicenseHolder = activation.licenseName;
            RALLEREXSupportIntensityFiles = activation.SupportsIntensityBlobs;
            RALLEREXAppVersion = GetAppVersion();
            this.Text = Application.ProductName + " v" + RALLEREXAppVersion + " " + RALLEREXFeatureLevelName;

            // version 1.5 minimum is a hard requirement
            System.Version glVersion;
            try
            {
                string glVersionString = OpenTK.Graphics.OpenGL.GL.GetString(StringName.Version);
                // Takes the first three characters of the version string, so "4.6.0 ..." becomes
                // Version 4.6. If that parse throws, the catch asks the driver for the major and
                // minor numbers as integers instead.
                glVersion = new Version(glVersionString.Substring(0, 3));
            }
            catch
            {
                glVersion = new Version(OpenTK.Graphics.OpenGL.GL.GetInteger(GetPName.MajorVersion),
                    OpenTK.Graphics.OpenGL.GL.GetInteger(GetPName.MinorVersion));
            }
            // Only versions 1.0 to 1.4 fail this check; 2.x and later pass whatever their minor
            // number. On failure, the items that need OpenGL are disabled and the dispatch timer
            // is never created.
            if (glVersion.Major == 1 && glVersion.Minor < 5)
            {
                DialogResult result = MessageBox.Show(this,
                    "The Pixel Editor requires that your computer have an OpenGL video driver version 1.5 or higher." + "\n\n"
                    +
                    "The OpenGL driver on this computer is version: " + glVersion.Major + "." + glVersion.Minor + "\n\n"
                    +
                    "You will be unable to open sequences until you update the OpenGL video driver.",
                    "Pixel Editor Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                openToolStripMenuItem.Enabled = false;
                recentFilesToolStripMenuItem.Enabled = false;
                effectGeneratorToolStripMenuItem.Enabled = false;
                previewPlaybackToolStripMenuItem.Enabled = false;
                managePreviewsToolStripMenuItem.Enabled = false;
                controlLightstToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Ticks at EffectBaseClass.TimerMilliseconds on the timer's own thread, not the UI
                // thread; see dispatchTimer_Elapsed.
                dispatchTimer = new System.Timers.MultimediaTimer(EffectBaseClass.TimerMilliseconds);
                dispatchTimer.Elapsed += new System.Timers.MultimediaElapsedEventHandler(dispatchTimer_Elapsed);
                dispatchTimer.Start();

                this.MouseWheel += new MouseEventHandler(Form1_MouseWheel);

                // check for file command line arg
                string[] args = Environment.GetCommandLineArgs();
                // args[0] is the program path. A first argument ending in ".lpe" stands for a
                // sequence with the same base name: "show.lpe" opens "show.lms" if it exists,
                // otherwise "show.las". If neither exists, nothing opens.
                if(args.Length > 1 && args[1].EndsWith(".lpe"))
                {
                    string filepath = args[1];
                    string lms = Path.ChangeExtension(filepath, "lms");
                    string las = Path.ChangeExtension(filepath, "las");
                    if (File.Exists(lms))
                    {
                        openFile(lms);
                    }
                    else if (File.Exists(las))
                    {
                        openFile(las);
                    }
                }
            }
        }
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (settingsExists == false)
            {            
                ShowWelcomeWindow();
            }
            // Set to true so the welcome window appears at most once per run.
            settingsExists = true;
        }

        void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.HandleMouseWheel(e);
            }
        }

        /// <summary>
        /// F1 is always consumed, even when the help file is missing. Other keys go to the selected
        /// tab first and reach the base class only if the tab does not handle them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                if (CheckHelpFileExistence())
                {
                    Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, "pixel_editor.htm");
                }
                return true;
            }
            if (CurrentSeqTabCtl != null && CurrentSeqTabCtl.ProcessKey(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dispatchTimer_Elapsed(object source, System.Timers.MultimediaElapsedEventArgs e)
        {
            // If the previous tick is still running, this tick is dropped, not queued, so slow
            // ticks never stack up.
            if (Interlocked.Exchange(ref m_usingTimer, 1) != 0)
            {
                return;
            }
            // While the effect generator is visible it takes every tick and the current sequence
            // tab gets none, so the two never advance together. The tab is read once, since closing
            // it on the UI thread clears the field.
            PE_SequenceTab_Control seqTabCtl = CurrentSeqTabCtl;
            if (effectDialog.Visible)
            {
                effectDialog.DoTick(-1);
            }
            else if (seqTabCtl != null)
            {
                seqTabCtl.DoTick(PlaybackLocation);
            }

            // Releases the guard so the next tick can run.
            Interlocked.Exchange(ref m_usingTimer, 0);
        }
        /// <summary>
        /// Returns whether a settings file was found. After a read error the result stays true,
        /// because the user either exits or gets a fresh file.
        /// </summary>
        private bool ReadSharedXML()
        {
            bool exists = true;
            try
            {
                exists = SharedObjects.Load();
            }
            catch (Exception ex)
            {
                if (MessageBox.Show("An error occurred while reading your Pixel Editor settings:\n"
                    + ex.Message
                    + "\n\nDo you want to exit the program?\n\n"
                    + "If you click No, then a new XML file will be created for you "
                    + "and your existing previews, props, and palettes will be saved to a backup file.",
                    "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // SaveSettings is cleared before Application.Exit.
                    SharedObjects.SaveSettings = false;
                    Application.Exit();
                }
                else
                {
                    // Reset returns the path where the old settings were kept, and that path is
                    // shown to the user.
                    string backupPath = SharedObjects.Reset();
                    MessageBox.Show("Old settings saved to:\n" + backupPath);
                }
            }
            return exists;
        }
        /// <summary>
        /// Opens a sequence in a new tab and makes it current. If the sequence has no preview file
        /// yet, the user must pick a preview first, and cancelling that dialog aborts the open
        /// before any tab is made. The file is added to the recent list only when it loaded.
        /// </summary>
        private void openFile(string LORfullpath)
        {
            string LORfilename = Path.GetFileName(LORfullpath);

            // Tabs are matched on the bare file name, so two files with the same name in different
            // folders cannot be open at once.
            for (int i = 0; i < tabControlSeq.TabCount; i++)
            {
                if (tabControlSeq.TabPages[i].Text == LORfilename)
                {
                    MessageBox.Show("There is already a tab open with this file name.\nYou cCannot have two files with the same name open at the same time.");
                    return;
                }
            }

            SequenceClass seq = new SequenceClass(LORfullpath);
            if (!seq.PEFileExists())
            {
                FormSelectPreview previewDialog = new FormSelectPreview();
                if (previewDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                seq.SetPreview(previewDialog.SelectedName);
                // The chosen preview is saved right away, so the next open of this sequence skips
                // the dialog.
                seq.SavePEFile();
            }

            PE_SequenceTab_Control seqTabCtl = new PE_SequenceTab_Control(seq, effectDialog, playbackForm,
                glControl1, glControl2);

            TabPage tab = new TabPage(LORfilename);
            // The full path is kept only in the tooltip; the tab text is the file name, which
            // CheckBeforeClosing and HandleUnsavedStatusChange change.
            tab.ToolTipText = LORfullpath;

            tab.Controls.Add(seqTabCtl);

            //set its dock property to fill
            //so the user control fills the entire space in the tab page
            seqTabCtl.Dock = DockStyle.Fill;

            //add the tab page to the tab control, select the new tab page
            tabControlSeq.TabPages.Add(tab);
            // The new tab is always the last one. CurrentSeqTabCtl is also set directly on the
            // next line, so it does not depend on whether this raises SelectedIndexChanged.
            tabControlSeq.SelectedIndex = tabControlSeq.TabCount - 1;
            CurrentSeqTabCtl = seqTabCtl;
            CurrentSeqTabCtl.Init();
            // The left view's buffers are sized to glControl1; gl_Resize repeats this call
            // whenever that control changes size.
            CurrentSeqTabCtl.UpdateVBO(glControl1.Width, glControl1.Height);

            if (!seq.IsLoaded)
            {
                // With a backup the tab stays open either way. If the user declines, or the
                // restore fails, it stays open with an unloaded sequence and is not added to the
                // recent list.
                if (seq.PEBackupExists())
                {
                    if (MessageBox.Show("Unable to read: " + seq.PEXmlFilename + "\nRestore from backup copy?",
                        "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        // Attempt to recover from backup
                        try
                        {
                            if (File.Exists(seq.PEXmlFilename))
                            {
                                // The unreadable file is deleted first, because File.Move will not
                                // replace an existing file.
                                File.Delete(seq.PEXmlFilename);
                            }
                            File.Move(seq.PEBackupFilename, seq.PEXmlFilename);

                            // Init runs again so the tab reads the restored file; seq.IsLoaded is
                            // checked again below.
                            seqTabCtl.Init();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Restore failed.\n\nError detail:\n" + ex.Message, "Error");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("An error occurred while loading the sequence", "Error");

                    // The field is cleared before the page is removed so that no paint or tick
                    // reaches a disposed control.
                    CurrentSeqTabCtl = null;
                    tabControlSeq.TabPages.Remove(tab);
                    seqTabCtl.Dispose();
                }
            }
            if (seq.IsLoaded)
            {
                mruFiles.AddFile(LORfullpath);
                UpdateMRUMenu();

                // The handler captures this tab and sequence, so the " *" marker follows the right
                // page even after other tabs open or close.
                seq.UnsavedStatusChanged += ((o, ev) =>
                {
                    HandleUnsavedStatusChange(tab, seq);
                });
            }
        }
        /// <summary>
        /// Compares the path with each open tab's file name, ignoring case; getSeqTabCtl is never
        /// null here because i stays in range.
        /// </summary>
        private bool FileIsOpen(string filename)
        {
            bool result = false;
            for (int i = 0; i < tabControlSeq.TabCount && !result; i++)
            {
                PE_SequenceTab_Control ctl = getSeqTabCtl(i);
                if (filename.Equals(ctl.RALLEREXFilename, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Fills the eight fixed recent-file items in order. An entry whose file is already open
        /// still uses its slot but is hidden; for example, with three entries and the second one
        /// open, items 1 and 3 show, and 2 and 4 to 8 are hidden.
        /// </summary>
        private void UpdateMRUMenu()
        {
            int i = 0;
            string filename;
            foreach (ToolStripMenuItem menu in recentFilesToolStripMenuItem.DropDownItems)
            {
                if (i < mruFiles.Count)
                {
                    filename = mruFiles.GetEntry(i);
                    if (FileIsOpen(mruFiles.GetEntry(i)))
                    {
                        menu.Visible = false;
                    }
                    else
                    {
                        // The full path goes in Tag for openMRUFile; the text is shortened to 60
                        // characters for display.
                        menu.Tag = filename;
                        menu.Text = mruFiles.ShortenPathname(filename, 60);
                        menu.Visible = true;
                    }
                    i++;
                }
                else
                {
                    menu.Visible = false;
                }
            }
        }
        /// <summary>
        /// All eight recent-file items share this handler. An item whose Tag was never filled does
        /// nothing.
        /// </summary>
        private void openMRUFile(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            string filename = (string)menu.Tag;

            if (!String.IsNullOrEmpty(filename))
            {
                openFile(filename);
            }
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialogSeq.ShowDialog() == DialogResult.OK)
            {
                openFile(openFileDialogSeq.FileName);
            }
        }
        /// <summary>
        /// Keeps the tab text in step with the sequence's unsaved flag: " *" is added only when it
        /// is missing and removed only when present, so repeated events leave the text stable.
        /// </summary>
        private void HandleUnsavedStatusChange(TabPage tab, SequenceClass seq)
        {
            string filename = tab.Text;
            if (seq.UnsavedChanges)
            {
                if (!filename.EndsWith(" *"))
                {
                    filename += " *";
                }
            }
            else if (filename.EndsWith(" *"))
            {
                filename = filename.Substring(0, filename.Length - 2);
            }
            tab.Text = filename;
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.SaveFile();
            }
        }
        private void saveCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.SaveFileCopy();
            }
        }
        /// <summary>
        /// Returns false only if the user chooses Cancel. No closes without saving; Yes saves and
        /// then allows the close. A tab with no unsaved changes passes without a prompt.
        /// </summary>
        private bool CheckBeforeClosing(int tabIdx)
        {
            bool processClose = true;
            PE_SequenceTab_Control tabControl = getSeqTabCtl(tabIdx);
            if (tabControl != null && tabControl.UnsavedChanges)
            {
                // The dialog shows the name without the " *" marker.
                string filename = tabControlSeq.TabPages[tabIdx].Text;
                if (filename.EndsWith(" *"))
                {
                    filename = filename.Substring(0, filename.Length - 2);
                }
                DialogResult result = MessageBox.Show("Save changes to \"" + filename
                    + "\" before closing?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    processClose = false;
                }
                else if (result == DialogResult.Yes)
                {
                    tabControl.SaveFile();
                }
            }
            return processClose;
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlSeq.TabCount > 0)
            {
                if (CheckBeforeClosing(tabControlSeq.SelectedIndex))
                {
                    // Cleared first so the timer thread stops ticking this tab before the page is
                    // removed.
                    CurrentSeqTabCtl = null;
                    TabPage tabPage = tabControlSeq.SelectedTab;
                    int index = tabControlSeq.SelectedIndex;   // Mono shows no page, raises no event when the selected one goes
                    // Moves to the right-hand neighbour, or to the left one when closing the last
                    // tab: closing index 1 of 4 selects 2, closing index 3 of 4 selects 2.
                    if (tabControlSeq.TabCount > 1) tabControlSeq.SelectedIndex = index < tabControlSeq.TabCount - 1 ? index + 1 : index - 1;
                    tabControlSeq.Focus();   // Mono throws when the page removed holds the focus
                    tabControlSeq.TabPages.Remove(tabPage);
                    tabPage.Dispose();

                    // The closed file's recent entry is no longer open, so its menu item can show
                    // again.
                    UpdateMRUMenu();

                    GC.Collect();
                }
            }
            else
            {
                MessageBox.Show("No sequences to close");
            }
        }

        /// <summary>
        /// Turns the ASCII marks "(TM)", "(R)" and "(C)", in upper or lower case, into their
        /// symbols and squeezes the runs of spaces some WMI name strings contain; null or empty
        /// input gives an empty string.
        /// </summary>
        private string FixWMIString(string wmiString)
        {
            if (String.IsNullOrEmpty(wmiString))
            {
                return String.Empty;
            }
            // Four spaces become one, then double spaces become one; three or six spaces in a row
            // still leave two behind.
            return wmiString.Replace("(TM)", "™")
                    .Replace("(tm)", "™")
                    .Replace("(R)", "®")
                    .Replace("(r)", "®")
                    .Replace("(C)", "©")
                    .Replace("(c)", "©")
                    .Replace("    ", " ")
                    .Replace("  ", " ")
                    .Trim();
        }

        /// <summary>
        /// Builds the About text from the assembly, the values read in Form1_Load, and WMI queries.
        /// Each query has its own try, so a failed query only drops its line from the box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyCopyrightAttribute copyright = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0] as System.Reflection.AssemblyCopyrightAttribute;

            int numBits = IntPtr.Size * 8;  // 4  byte pointer == 32 bits, 8 byte pointer == 64-bit

            string cpuString = String.Empty;
            string osNameString = String.Empty;
            string osArchString = String.Empty;
            string glString = String.Empty;
            string gpuString = String.Empty;

            //collect OpenGL and CPU info
            try
            {
                glString = OpenTK.Graphics.OpenGL.GL.GetString(StringName.Version);
            }
            catch (Exception)
            {
            } // blank string will be used
            try
            {
                // Only the first processor returned is used; the same applies to the OS and video
                // controller queries below.
                ManagementObject cpuInfo = new ManagementObjectSearcher("select Name from Win32_Processor").Get().Cast<ManagementObject>().First();
                cpuString = FixWMIString((string)cpuInfo["Name"]);
            }
            catch (Exception)
            {
            } // blank string will be used

            //collect OS info
            try
            {
                ManagementObject osInfo = new ManagementObjectSearcher("select Caption from Win32_OperatingSystem").Get().Cast<ManagementObject>().First();
                osNameString = ((string)osInfo["Caption"]).Trim();
            }
            catch (Exception)
            {
            } // blank string will be used
            try
            {

                ManagementObject osInfo2 = new ManagementObjectSearcher("select OSArchitecture from Win32_OperatingSystem").Get().Cast<ManagementObject>().First();
                osArchString = (string)osInfo2["OSArchitecture"];
            }
            catch (Exception)
            {
            } // blank string will be used

            //collect GPU info
            try
            {
                ManagementObject gpuInfo = new ManagementObjectSearcher("select Description from Win32_VideoController").Get().Cast<ManagementObject>().First();
                gpuString = FixWMIString((string)gpuInfo["Description"]);
            }
            catch (Exception)
            {
            } // blank string will be used


            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Application.ProductName + " (" + numBits + "-bit)");
            sb.AppendLine("Version: " + RALLEREXAppVersion);
            sb.AppendLine(copyright.Copyright);
            sb.AppendLine(RALLEREXFeatureLevelName + " Edition");
            sb.AppendLine("Registered to: " + RALLEREXLicenseHolder);

            sb.AppendLine();
            if (!String.IsNullOrEmpty(osNameString))
            {
                // The architecture is printed only alongside the OS name; if the caption query
                // failed, it is not shown at all.
                sb.AppendLine(osNameString + " " + osArchString);
            }
            if (!String.IsNullOrEmpty(cpuString))
            {
                sb.AppendLine(cpuString);
            }
            if (!String.IsNullOrEmpty(gpuString))
            {
                sb.AppendLine(gpuString);
            }
            if (!String.IsNullOrEmpty(glString))
            {
                sb.AppendLine("OpenGL version: " + glString);
            }

            MessageBox.Show(sb.ToString(), "About Pixel Editor");

        }
    
        /// <summary>
        /// Returns null for an index outside the tab range, such as -1 when no tab is selected. It
        /// expects the first control on every page to be the PE_SequenceTab_Control that openFile
        /// adds.
        /// </summary>
        private PE_SequenceTab_Control getSeqTabCtl(int tabidx)
        {
            if (tabidx >= 0 && tabidx < tabControlSeq.TabCount)
            {
                return (PE_SequenceTab_Control)tabControlSeq.TabPages[tabidx].Controls[0];
            }
            return null;
        }

        /// <summary>
        /// Index 0 to 3 means Hide, Small, Medium or Large, matching the order of the Waveform
        /// submenu.
        /// </summary>
        private void SetWaveformHeight(int newHeightIdx)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.WaveformHeight = newHeightIdx;
            }
        }
        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(0);
        }
        private void smallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(1);
        }
        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(2);
        }
        private void largeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(3);
        }

        /// <summary>
        /// Asks about each tab in order. The first Cancel stops the close and keeps every tab open,
        /// although tabs asked earlier may already have been saved. Settings are saved only once
        /// the close is certain.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < tabControlSeq.TabCount; i++)
            {
                if (CheckBeforeClosing(i) == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
            playbackForm.Close();
            SharedObjects.Save();
            FormLocations.Save();
            // Stopped and closed so no tick reaches the form after this point.
            if (dispatchTimer != null)
            {
                dispatchTimer.Stop();
                dispatchTimer.Close();
            }
            ZenriVel.DotNetShared.CommClient.Enabled = false;
        }

        private void gl_Load(object sender, EventArgs e)
        {
            GLControl gl = (GLControl)sender;
            string name = gl.Name;
            // Gets the flag index from the last character of the control's name: "glControl1"
            // gives 0 and "glControl2" gives 1. Any new GL control that uses this handler needs a
            // name ending in a matching digit.
            string idx = name.Substring(name.Length - 1);
            int id = Convert.ToInt32(idx) - 1;
            
            GL_loaded[id] = true;

            // The context must be current before ClearColor and the viewport setup apply to this
            // control.
            gl.MakeCurrent();

            GL.ClearColor(System.Drawing.Color.Black);

            OpenGLUtils.SetupViewport(gl);
        }

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!GL_loaded[0])
            {
                return;
            }

            // If the context cannot be made current, this frame is skipped instead of drawing into
            // another control's context.
            try
            {
                glControl1.MakeCurrent();
            }
            catch (Exception)
            {
                return;
            }

            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            // While the effect generator is open, the view is only cleared, because that dialog
            // takes the timer ticks.
            if (effectDialog != null && !effectDialog.Visible)
            {
                if (CurrentSeqTabCtl != null)
                {
                    CurrentSeqTabCtl.PaintLeftWindow(PlaybackLocation);
                }
            }

            glControl1.SwapBuffers();
        }
        private void glControl2_Paint(object sender, PaintEventArgs e)
        {
            if (!GL_loaded[1])
            {
                return;
            }

            try
            {
                glControl2.MakeCurrent();
            }
            catch (Exception)
            {
                return;
            }

            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            if (effectDialog != null && !effectDialog.Visible)
            {
                if (CurrentSeqTabCtl != null)
                {
                    CurrentSeqTabCtl.PaintRightWindow(glControl2);
                }
            }

            glControl2.SwapBuffers();
        }
        /// <summary>
        /// The preview window calls this with its own GL control; it draws only when playback is
        /// set to the separate window and a tab is selected.
        /// </summary>
        internal void PreviewPlay_Paint(GLControl glControl)
        {
            if (PlaybackLocation == PlaybackLocationEnum.SeparateWindow)
            {
                if (CurrentSeqTabCtl != null)
                {
                    CurrentSeqTabCtl.PaintPreview(glControl);
                }
            }
        }

        private void gl_Resize(object sender, EventArgs e)
        {
            GLControl glControl = (GLControl)sender;

            OpenGLUtils.SetupViewport(glControl);
            glControl.SwapBuffers();   // Mesa takes the new size at a swap

            // Only the left view's buffers depend on the control size; the right view is just
            // re-laid out and repainted.
            if (glControl == glControl1 && CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.UpdateVBO(glControl1.Width, glControl1.Height);
            }

            glControl.Invalidate();
        }


        internal void UpdateBrightness(float newValue)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.UpdateBrightness(newValue);
            }
        }

        private void managePreviewsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPreviewListDialog previewListDialog = new FormPreviewListDialog();
            previewListDialog.StartPosition = FormStartPosition.CenterParent;
            previewListDialog.ShowDialog(this);
            // Saved as soon as the dialog closes, whatever its result, so preview edits survive a
            // later crash.
            SharedObjects.Save();
        }

        private void assignPreviewToSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ChangePreview();
            }
        }

        /// <summary>
        /// Shown modally. While it is visible, dispatchTimer_Elapsed sends ticks to it and both
        /// main views stop drawing the tab.
        /// </summary>
        private void effectGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            effectDialog.InfoText = String.Empty;
            effectDialog.LoadPreviews(SharedObjects.previews.NameList().ToArray());
            effectDialog.ShowCancel = false;
            effectDialog.ShowDialog(this);
        }

        private void EnableMenuItems()
        {
            bool hasOpenTab = tabControlSeq.TabPages.Count > 0;

            // The foreach casts every entry, so each item in the Sequence drop-down must be a
            // ToolStripMenuItem; a separator there would throw.
            foreach (ToolStripMenuItem item in sequenceToolStripMenuItem.DropDownItems)
            {
                item.Enabled = hasOpenTab;
            }
            saveToolStripMenuItem.Enabled = hasOpenTab;
            saveCopyToolStripMenuItem.Enabled = hasOpenTab;
            // Needs an open tab and a license that supports intensity files, read in Form1_Load.
            saveIntensityStripMenuItem.Enabled = (hasOpenTab && RALLEREXSupportIntensityFiles);
        }
        /// <summary>
        /// Adding a TabPage raises ControlAdded, which enables the menus when the first file opens.
        /// </summary>
        private void tabControlSeq_ControlAdded(object sender, ControlEventArgs e)
        {
            EnableMenuItems();
        }

        private void tabControlSeq_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentSeqTabCtl = getSeqTabCtl(tabControlSeq.SelectedIndex);
            // Menus are disabled again only here, when the selection ends up with no tab.
            if (CurrentSeqTabCtl == null)
            {
                EnableMenuItems();
            }

            glControl1.Invalidate();
            glControl2.Invalidate();
        }

        private void saveIntensityStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.WriteIntensityFile();
            }
        }

        private void xLightsImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ImportXlightsFile();
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before Click runs, so this passes on the new
        /// state.
        /// </summary>
        private void controlLightstToolStripMenuItem_Click(object sender, EventArgs e)
        {
			ZenriVel.DotNetShared.CommClient.Enabled = controlLightstToolStripMenuItem.Checked;
        }
		private void CommClient_ConnectionFailure(object sender, EventArgs e)
		{
            MessageBox.Show("Connection to the RALLEREX Control Panel has been lost.\nNo longer controlling lights.\n\nTo fix this:\n  1) make sure the RALLEREX Control Panel is running, then\n  2) select Tools > Control Lights from the menu");
		    // Invoke runs the uncheck on the form's UI thread.
		    this.Invoke(new Action(() => {
                controlLightstToolStripMenuItem.Checked = false;
            }));
		}

        /// <summary>
        /// Runs before the selection moves, so playback stops on the tab being left while
        /// CurrentSeqTabCtl still points at it.
        /// </summary>
        private void tabControlSeq_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.StopPlayback();
            }
        }
        private void ShowWelcomeWindow()
        {
            FormWelcome welcomeForm = new FormWelcome();
            welcomeForm.Show(this);
        }

        private void welcomeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWelcomeWindow();
        }

        private void importFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ImportFromSequenceEditor();
            }
        }
        private void removeChannelsFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.RemoveChannelsFromSequenceEditor();
            }
        }

        private void openDesignViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ShowDesignView();
            }
        }

        public bool ForcePlaybackRefresh
        {
            get
            {
                return m_ForcePlaybackRefresh;
            }
            set
            {
                if (m_ForcePlaybackRefresh != value)
                {
                    m_ForcePlaybackRefresh = value;
                    PE_Registry.ForcePlaybackRefresh = value;
                }
            }
        }
        internal PlaybackLocationEnum PlaybackLocation
        {
            get
            {
                return m_PlaybackLocation;
            }
            set
            {
                if (m_PlaybackLocation != value)
                {
                    m_PlaybackLocation = value;
                    PE_Registry.PlaybackLocation = value;
                }
            }
        }

        /// <summary>
        /// The three placement handlers set the location first, then show or hide the separate
        /// window to match; the new value is written to the registry through the property.
        /// </summary>
        private void noPreviewOnPlaybackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlaybackLocation = PlaybackLocationEnum.hidden;
            playbackForm.Hide();
        }

        private void displayPreviewOnMainWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlaybackLocation = PlaybackLocationEnum.MainWindow;
            playbackForm.Hide();
        }

        private void displayPreviewInSeparateWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlaybackLocation = PlaybackLocationEnum.SeparateWindow;
            playbackForm.Show();
        }

        /// <summary>
        /// Checks are set from the stored values each time the submenu opens, so they always show
        /// the current state.
        /// </summary>
        private void previewPlaybackToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            noPreviewOnPlaybackToolStripMenuItem.Checked = PlaybackLocation == PlaybackLocationEnum.hidden;
            displayPreviewOnMainWindowToolStripMenuItem.Checked = PlaybackLocation == PlaybackLocationEnum.MainWindow;
            displayPreviewInSeparateWindowToolStripMenuItem.Checked = PlaybackLocation == PlaybackLocationEnum.SeparateWindow;
            forceRefreshToolStripMenuItem.Checked = ForcePlaybackRefresh;
            showBackgroundImageToolStripMenuItem.Checked = SharedOutput.ShowBackgroundImageOnPlayback;
        }

        /// <summary>
        /// With no tab selected, the checks keep whatever they showed last.
        /// </summary>
        private void sizeWaveformToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                int heightIdx = CurrentSeqTabCtl.WaveformHeight;
                hideToolStripMenuItem.Checked = heightIdx == 0;
                smallToolStripMenuItem.Checked = heightIdx == 1;
                mediumToolStripMenuItem.Checked = heightIdx == 2;
                largeToolStripMenuItem.Checked = heightIdx == 3;
            }
        }

        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!effectDialog.Visible && CurrentSeqTabCtl != null)
            {
                // FindThumbnail gives the name of the effect under the pointer, or empty when
                // there is none; the name is kept for the Copy item of contextMenuStrip1.
                m_LastEffect = CurrentSeqTabCtl.FindThumbnail(e);
                if (!String.IsNullOrEmpty(m_LastEffect))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        CurrentSeqTabCtl.PlayEffect(m_LastEffect);
                        glControl1.Invalidate();
                        // The effect name is the drag data and only Copy is allowed. The call does
                        // not return until the drag ends.
                        glControl1.DoDragDrop(m_LastEffect, DragDropEffects.Copy);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        contextMenuStrip1.Show(glControl1, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling hides the right view's menu when there is no current effect to copy.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (CurrentSeqTabCtl == null || !CurrentSeqTabCtl.HasCurrentEffect)
            {
                e.Cancel = true;
            }
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ClipboardCopyEffect(m_LastEffect);
            }
        }

        private void copyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ClipboardCopyCurrentEffect();
            }
        }

        private void forceRefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForcePlaybackRefresh = !ForcePlaybackRefresh;
        }

        /// <summary>
        /// The item is not CheckOnClick, so Checked still shows the value set when the submenu
        /// opened, and the new value is its inverse.
        /// </summary>
        private void showBackgroundImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool newShow = !showBackgroundImageToolStripMenuItem.Checked;
            if (SharedOutput.ShowBackgroundImageOnPlayback != newShow)
            {
                SharedOutput.ShowBackgroundImageOnPlayback = newShow;
                PE_Registry.ShowBackgroundImageOnPlayback = newShow;
            }
        }
        /// <summary>
        /// Shows a warning and returns false when the help file is missing; every help entry point
        /// calls this first.
        /// </summary>
        private bool CheckHelpFileExistence()
        {
            if (File.Exists(helpFileName))
            {
                return true;
            }
            MessageBox.Show(this, "Cannot locate the help file. Please check your installation of the ZenriVel Software Suite", 
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckHelpFileExistence())
            {
                Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, "pixel_editor.htm");
            }
        }

        private void visitZenriVelOnTheWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.zenrivel.example/");
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // No program is set up to open web pages.
                MessageBox.Show(this, "Unable to open the web page.\n\n" + ex.Message, "Pixel Editor");
            }
        }

        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckHelpFileExistence())
            {
                Help.ShowHelp(this, helpFileName, HelpNavigator.Index);
            }
        }
    }
}
