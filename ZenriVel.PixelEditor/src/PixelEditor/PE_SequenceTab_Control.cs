/*
 * Hosts one sequence's tab: Init loads the SequenceClass held in m_seq, then fills the timing grid
 * and prop view lists, the timeline with its waveform, and the rows of the props list and the
 * OpenGL grid. The grid's rows live in m_rows, which RefreshRows rebuilds whenever the sequence's
 * prop list changes or the shown props change. ListBoxProps, the vertical scroll bar and the grid
 * all follow the list's TopIndex, while the horizontal scroll bar follows the timeline's visible
 * range. Playback starts in StartPlayback, which fixes a tick range and restarts a stopwatch;
 * DoTick runs on a timer thread, derives the play tick from that clock and posts AfterTick to the
 * UI thread, which repaints the main window's views, the separate playback window, or an unseen
 * frame. Most entry points do nothing until Init has set m_loaded, and grid painting also waits
 * for the grid's GL context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using SelroVoControls;
using ZenriVel.PixelEditor.Controls;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    //------------------------------------------------------------------

    /// <summary>
    /// User control that allows browsing a sequence.
    /// </summary>
    public partial class PE_SequenceTab_Control : UserControl
    {
        #region Data for a menu item in the Visual Effects menu

        /// <summary>
        /// Hit-test region for one effect in the Visual Effects menu, kept in control pixel
        /// coordinates.
        /// </summary>
        private class VisualEffectsMenuItem
        {
            /// <summary>
            /// Keeps the effect's name and its hit rectangle; nothing else changes them afterwards
            /// in the code here.
            /// </summary>
            public VisualEffectsMenuItem(string effect, int x, int y, int width, int height)
            {
                Effect = effect;
                // Rectangle is a struct, so these writes change the field's own copy; the readonly
                // modifier still permits them inside the constructor.
                location.X = x;
                location.Y = y;
                location.Width = width;
                location.Height = height;
            }

            public string Effect { get; private set; }

            /// <summary>
            /// Rectangle.Contains treats the right and bottom edges as exclusive, so a point at x +
            /// width is outside.
            /// </summary>
            public bool Contains(int x, int y) { return location.Contains(x, y); }

            /// <summary>
            /// The field initializer runs before the constructor body, so the constructor's four
            /// writes replace this empty rectangle.
            /// </summary>
            private readonly Rectangle location = new Rectangle();
        }

        #endregion
        //----------------------------------------

        #region Constants

        private static readonly Point InvalidTimingMark = new Point(int.MinValue, int.MinValue);

        #endregion
        //----------------------------------------

        #region Playback state

        private enum PlayStateEnum { Stopped, Paused, Playing }
        #endregion
        //----------------------------------------

        #region Data

        private SequenceClass m_seq;
        private FormEffectGenerator m_EffectDialog;
        /// <summary>
        /// Refreshed by AfterTick when playback goes to the separate window, and by
        /// UpdateBrightness so the window picks up a new brightness.
        /// </summary>
        private readonly FormPreviewPlay m_playbackForm;
        /// <summary>
        /// The left view shows the preview during playback or thumbnails otherwise; the right view
        /// shows the prop that is playing or the current effect's mix.
        /// </summary>
        private readonly GLControl glControlLeft, glControlRight;   // the main window's views
        /// <summary>
        /// m_loaded is set by Init only after the sequence loads. m_gridLoaded is set by the grid's
        /// Load handler once its GL context exists. The two are checked separately because either
        /// one can become true first.
        /// </summary>
        private bool m_loaded, m_gridLoaded;
        /// <summary>
        /// Holds one entry per event track of each prop shown in the grid, so a row index means the
        /// same thing here, in the list box and in the selection's prop indices.
        /// </summary>
        private List<SeqEventCollectionBase> m_rows = new List<SeqEventCollectionBase>();   // the grid's rows, as the list's

        /// <summary>
        /// StartPlayback and StopPlayback write this field directly. The PlayState setter would
        /// refuse to move from Stopped to Playing.
        /// </summary>
        private PlayStateEnum m_playState;
        /// <summary>
        /// Stopping and restarting this stopwatch keeps its elapsed time, so time spent paused is
        /// not counted when DoTick works out the tick.
        /// </summary>
        private readonly Stopwatch m_playClock = new Stopwatch();
        /// <summary>
        /// All three are in ticks of EffectBaseClass.TimerCSec centiseconds each. m_playTick never
        /// passes m_playEndTick, because DoTick clamps it.
        /// </summary>
        private int m_playStartTick, m_playEndTick, m_playTick;
        /// <summary>
        /// Also used as a lock. The timer thread copies it to a local before using it, because the
        /// UI thread may set it to null at any time.
        /// </summary>
        private SequencePropPE m_rightProp;   // the prop playing on the right view, else the preview plays

        private int m_selectStartTime, m_selectEndTime;         // centiseconds, start < end when cells are selected
        private int m_selectStartPropIdx, m_selectEndPropIdx;   // rows, in either order

        #endregion
        //----------------------------------------

        public PE_SequenceTab_Control(SequenceClass seq, FormEffectGenerator effectDialog, FormPreviewPlay playbackForm, GLControl glControlLeft, GLControl glControlRight)
        {
            // The constructor only stores its collaborators; nothing is loaded until Init runs, so
            // m_loaded stays false until then.
            InitializeComponent();
            m_seq = seq;
            m_EffectDialog = effectDialog;
            m_playbackForm = playbackForm;
            this.glControlLeft = glControlLeft;
            this.glControlRight = glControlRight;
        }

        /// <summary>
        /// Loads the sequence and fills the tab. Runs again after the PE file was restored from its
        /// backup; ticks and paints that come first find nothing loaded.
        /// </summary>
        public void Init()
        {
            // Cleared before reloading, so a load that fails leaves the tab unloaded instead of
            // showing the previous state.
            m_loaded = false;
            // Load returns warning text, with null or empty meaning no warnings. Whether it failed
            // is read separately from IsLoaded.
            string warnings = m_seq.Load();
            if (!m_seq.IsLoaded)
            {
                // On failure, nothing is refreshed and m_loaded stays false, so painting, ticks
                // and status updates all stay idle.
                return;
            }
            if (!String.IsNullOrEmpty(warnings))
            {
                MessageBox.Show(this, warnings.Trim(), "Open Sequence", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Each handler is removed before it is added, so running Init again leaves exactly one
            // subscription. Removing a handler that was never attached does nothing.
            m_seq.PropListUpdated -= m_seq_PropListUpdated;
            m_seq.PropListUpdated += m_seq_PropListUpdated;
            m_seq.IntensityDataStateChanged -= m_seq_IntensityDataStateChanged;
            m_seq.IntensityDataStateChanged += m_seq_IntensityDataStateChanged;

            // The combo box is refilled from scratch, so an item's index is the timing grid index
            // that TimingGridIdx passes to the sequence.
            toolStripComboBoxTimingGrid.Items.Clear();
            for (int i = 0; i < m_seq.TimingGridCount; i++)
            {
                toolStripComboBoxTimingGrid.Items.Add(m_seq.TimingGrid(i).Name);
            }
            if (toolStripComboBoxTimingGrid.Items.Count > 0)
            {
                // With no timing grids, nothing is selected and SelectedIndex stays -1;
                // TimingGridIdx turns that into 0, and PaintGrid checks TimingGridCount before
                // using it.
                toolStripComboBoxTimingGrid.SelectedIndex = 0;
            }

            // The default height applies only while the height is unassigned: 1 (small) when there
            // is a music file, 0 (hidden) when there is not. A height already chosen is kept.
            if (m_seq.WaveformHeightUnassigned)
            {
                m_seq.WaveformHeight = m_seq.HasMusicFile ? 1 : 0;
            }
            timelineControl.TotalCentiseconds = m_seq.TotalCentiseconds;
            timelineControl.WaveformHeight = m_seq.WaveformHeight;
            // Passes null when there is no music file.
            timelineControl.LoadWaveform(m_seq.HasMusicFile ? m_seq.MusicFilename : null);

            // This flag must be set before the steps below. UpdateStatus returns early while
            // m_loaded is false, and the scroll and grid handlers these steps trigger check it
            // too.
            m_loaded = true;
            // The view opens on the first 1500 centiseconds, which is 15 seconds.
            timelineControl.SetVisibleRange(0, 1500);
            RefreshRows();
            RefreshPropViews();
            // The calculation runs in the background. It reports progress through
            // IntensityDataStateChanged, which m_seq_IntensityDataStateChanged may receive off the
            // UI thread.
            CalcIntensityData.BackgroundCalc(m_seq);
            UpdateStatus();
        }

        #region Properties

        public string RALLEREXFilename { get { return m_seq.RALLEREXFilename; } }

        public bool UnsavedChanges { get { return m_seq.UnsavedChanges; } }

        public bool TimingMarksLocked
        {
            get { return m_seq.TimingMarksLocked; }
            set { m_seq.TimingMarksLocked = value; }
        }

        public bool DragEventsWithTimings
        {
            get { return m_seq.DragEventsWithTimings; }
            set { m_seq.DragEventsWithTimings = value; }
        }

        /// <summary>0 hides the waveform, 1 to 3 show it small to large.</summary>
        public int WaveformHeight
        {
            // The getter reads the timeline, while the setter writes both the sequence and the
            // timeline so the two stay equal.
            get { return timelineControl.WaveformHeight; }
            set
            {
                m_seq.WaveformHeight = value;
                timelineControl.WaveformHeight = value;
            }
        }

        /// <summary>Paused and Playing only follow playback that has started.</summary>
        private PlayStateEnum PlayState
        {
            get { return m_playState; }
            set
            {
                // While playback is stopped, only Stopped is accepted, so Pause or Play requests
                // made before StartPlayback are ignored.
                if (m_playState == PlayStateEnum.Stopped && value != PlayStateEnum.Stopped)
                {
                    return;
                }
                m_playState = value;
                if (value == PlayStateEnum.Playing)
                {
                    // Start resumes without clearing the elapsed time, so DoTick carries on from
                    // the tick where playback paused.
                    m_playClock.Start();
                }
                else
                {
                    m_playClock.Stop();
                }
                UpdateStatus();
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected; Math.Max maps that to grid 0.
        /// </summary>
        private int TimingGridIdx { get { return Math.Max(0, toolStripComboBoxTimingGrid.SelectedIndex); } }

        #endregion

        #region Files

        public void SaveFile()
        {
            try
            {
                // Errors are shown to the user, not rethrown. SaveFileCopy checks UnsavedChanges
                // afterwards to decide whether to go on.
                m_seq.SavePEFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to save " + m_seq.PEXmlFilename + "\n\n" + ex.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the sequence, then copies its sequence and PE files under the name the user picks.
        /// </summary>
        public void SaveFileCopy()
        {
            // The dialog's only filter is the sequence file's own extension, so the copy keeps the
            // same file type.
            string ext = Path.GetExtension(m_seq.RALLEREXFilename);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Sequence (*" + ext + ")|*" + ext;
                dialog.InitialDirectory = Path.GetDirectoryName(m_seq.RALLEREXFilename);
                // The suggested name is the current file name prefixed with "Copy of ".
                dialog.FileName = "Copy of " + Path.GetFileName(m_seq.RALLEREXFilename);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Saving first makes the copied files include the current edits.
                SaveFile();
                // Nothing is copied if unsaved changes remain after the save, or if the chosen
                // name is the sequence file itself, compared ignoring case.
                if (m_seq.UnsavedChanges || String.Equals(dialog.FileName, m_seq.RALLEREXFilename, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                try
                {
                    // Both copies overwrite existing files. SaveFileDialog asks before overwriting
                    // by default.
                    File.Copy(m_seq.RALLEREXFilename, dialog.FileName, true);
                    // The PE file is copied under the chosen name with its extension changed to
                    // SequenceClass.PEFileExt, so both copies share one base name. If this copy
                    // fails, the sequence copy made above stays.
                    File.Copy(m_seq.PEXmlFilename, Path.ChangeExtension(dialog.FileName, SequenceClass.PEFileExt), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Unable to save " + dialog.FileName + "\n\n" + ex.Message, "Save Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>Calculates what still needs it and writes the sequence's intensity file.</summary>
        public void WriteIntensityFile()
        {
            // Playback is stopped before the wait dialogs open.
            StopPlayback();
            // Shows a wait dialog modally and disposes it afterwards. It returns true on OK;
            // otherwise it shows the dialog's LastErrorMessage and returns false.
            Func<FormCalcIntensityWait, bool> run = dialog =>
            {
                using (dialog)
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        return true;
                    }
                    MessageBox.Show(this, dialog.LastErrorMessage, "Save Intensity Data");
                    return false;
                }
            };
            // There are two passes: the first recalculates the tracks TracksNeedingRecalc(true)
            // lists, the second saves. && skips the save if the recalculation fails, and the
            // success message appears only when both succeed.
            if (run(new FormCalcIntensityWait { RecalcList = m_seq.TracksNeedingRecalc(true) })
                && run(new FormCalcIntensityWait { SaveIntensitySeq = m_seq }))
            {
                MessageBox.Show(this, "Intensity data saved to:\n\n" + m_seq.BlobFilename, "Save Intensity Data");
            }
        }

        /// <summary>
        /// Each mapped column of the xLights table puts its effects on the prop's first track: a cell
        /// holds "effect1,effect2,mix,KEY=value,..." and lasts until the next filled cell of its column.
        /// </summary>
        public void ImportXlightsFile()
        {
            // Without a preview, nothing is imported, because mapped columns are matched to the
            // preview's props.
            if (!m_seq.HasPreview)
            {
                return;
            }
            StopPlayback();
            List<List<string>> table;
            Dictionary<int, string> mapping;
            using (FormXlightsImport dialog = new FormXlightsImport())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Preview = m_seq.Preview;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Each tr element becomes a row of the trimmed td texts. Row 0 is skipped as a
                // header by the loop below, and column 0 holds each row's time in seconds.
                table = dialog.xLightsXML.Root.Elements("tr").Select(tr => tr.Elements("td").Select(td => td.Value.Trim()).ToList()).ToList();
                // Maps a column index of the table to a prop name.
                mapping = dialog.GetMapping();
            }
            // Cells past the end of a short row read as empty, which the split and the search for
            // the next cell treat as no effect.
            Func<int, int, string> cell = (row, column) => column < table[row].Count ? table[row][column] : String.Empty;
            // Seconds are parsed with the invariant culture and multiplied by 100 into
            // centiseconds, so "2.5" gives 250. A row index past the table's end gives
            // TotalCentiseconds, so a column's last effect runs to the sequence's end.
            Func<int, int> time = row => row < table.Count ? (int)Math.Round(Double.Parse(table[row][0], CultureInfo.InvariantCulture) * 100) : m_seq.TotalCentiseconds;

            int count = 0;
            // All the adds below happen inside one transaction, which ends when the using block
            // disposes it.
            using (m_seq.StartTransaction("xLights import"))
            {
                foreach (KeyValuePair<int, string> map in mapping)
                {
                    // Takes the first PE prop with the mapped name. Mapped names that match no
                    // SequencePropPE skip their whole column.
                    SequencePropPE seqProp = m_seq.SeqPropList.OfType<SequencePropPE>().FirstOrDefault(p => p.PropName == map.Value);
                    if (seqProp == null)
                    {
                        continue;
                    }
                    for (int row = 1; row < table.Count; row++)
                    {
                        // A cell needs at least three comma-separated parts, and a cell whose
                        // first two parts are both "None" adds no event.
                        string[] parms = cell(row, map.Key).Split(',');
                        if (parms.Length < 3 || (parms[0] == "None" && parms[1] == "None"))
                        {
                            continue;
                        }
                        // Finds the next row with a filled cell in this column. With filled cells
                        // at rows 1 and 4, the event runs from time(1) to time(4). With none after
                        // it, next ends at table.Count.
                        int next = row + 1;
                        while (next < table.Count && cell(next, map.Key).Length == 0)
                        {
                            next++;
                        }
                        // a new mixer a cell, as the import adds to the palette it finds
                        using (rgbEffectsMixClass mixer = new rgbEffectsMixClass(seqProp.PropOrGroup))
                        {
                            // The cell's parts go into the mixer, and Parms2String turns the mixer
                            // back into the text stored with the event.
                            mixer.LoadXlights3Parms(parms);
                            // Adds the event on track 0 at full intensity at both ends, with its
                            // end clamped to the sequence's length.
                            seqProp.GetEventTrackPE(0).Add(time(row), Math.Min(time(next), m_seq.TotalCentiseconds),
                                SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, mixer.Parms2String());
                        }
                        count++;
                    }
                }
            }
            AfterEdit();
            // "1 effect" is singular; any other count, including 0, gets "effects".
            MessageBox.Show(this, count + " effect" + (count == 1 ? "" : "s") + " imported", "xLights Import");
        }

        #endregion

        #region Preview and prop views

        public void ChangePreview()
        {
            StopPlayback();
            using (FormSelectPreview dialog = new FormSelectPreview())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling leaves the preview unchanged and skips the refresh below.
                    return;
                }
                m_seq.SetPreview(dialog.SelectedName);
            }
            AfterPreviewChange();
        }

        public void ShowDesignView()
        {
            // With no preview to design, the user is sent to choose one instead.
            if (!m_seq.HasPreview)
            {
                ChangePreview();
                return;
            }
            StopPlayback();
            using (FormPreviewDesign dialog = new FormPreviewDesign())
            {
                dialog.SetPreview(m_seq.Preview);
                dialog.ShowDialog(this);
            }
            // Runs whether or not the user accepted the design dialog, since its result is not
            // checked.
            SharedObjects.Save();
            AfterPreviewChange();
        }

        /// <summary>The grid's rows follow through PropListUpdated; the rest follows here.</summary>
        private void AfterPreviewChange()
        {
            // Runs after the preview changes: thumbnails are cleared, the prop view list is
            // reloaded, buffers are resized to the left view, intensities are recalculated and
            // both views are repainted.
            ClearThumbnails();
            RefreshPropViews();
            UpdateVBO(glControlLeft.Width, glControlLeft.Height);
            CalcIntensityData.BackgroundCalc(m_seq);
            UpdateStatus();
            glControlLeft.Invalidate();
            glControlRight.Invalidate();
        }

        private void m_seq_PropListUpdated(object sender, EventArgs e)
        {
            RefreshRows();
        }

        private void RefreshPropViews()
        {
            toolStripComboBoxPropViews.Items.Clear();
            if (m_seq.HasPreview)
            {
                // The list stays empty when there is no preview.
                toolStripComboBoxPropViews.Items.AddRange(m_seq.PropViews.GetViewNames());
            }
        }

        private List<string> ShownPropIds()
        {
            // The ids of the props currently shown; AddPropView and UpdatePropView save them as a
            // view's contents.
            return m_seq.SeqPropList.Where(p => p.ShowInGrid).Select(p => p.PropId).ToList();
        }

        private string SelectedPropView()
        {
            // Returns null when no view is selected, after telling the user; callers must check
            // for null.
            string name = toolStripComboBoxPropViews.SelectedItem as string;
            if (name == null)
            {
                MessageBox.Show(this, "Choose a view in the Prop Views list first.", "Prop View");
            }
            return name;
        }

        private void AddPropView()
        {
            string name;
            // || stops at the first true test, so with no preview the input box never opens. Blank
            // names are rejected.
            if (!m_seq.HasPreview || InputBox.ShowDialog("Add View", "Name of the new prop view:", out name) != DialogResult.OK || String.IsNullOrWhiteSpace(name))
            {
                return;
            }
            m_seq.PropViews.SetView(name.Trim(), ShownPropIds());
            m_seq.UnsavedChanges = true;
            RefreshPropViews();
            // The trimmed name is used for both saving and selecting, so the combo box finds it.
            // Selecting it raises SelectedIndexChanged, which applies the view to the grid.
            toolStripComboBoxPropViews.SelectedItem = name.Trim();
        }

        private void UpdatePropView()
        {
            string name = SelectedPropView();
            if (name != null)
            {
                m_seq.PropViews.SetView(name, ShownPropIds());
                m_seq.UnsavedChanges = true;
            }
        }

        private void DeletePropView()
        {
            string name = SelectedPropView();
            if (name != null)
            {
                m_seq.PropViews.DeleteView(name);
                m_seq.UnsavedChanges = true;
                // After the list is refilled, no view is selected.
                RefreshPropViews();
            }
        }

        private void toolStripComboBoxPropViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = toolStripComboBoxPropViews.SelectedItem as string;
            if (name == null)
            {
                return;
            }
            // Each prop is shown exactly when the view lists its id, so props missing from the
            // view are hidden.
            foreach (SequencePropBase prop in m_seq.SeqPropList)
            {
                prop.ShowInGrid = m_seq.PropViews.HasPropId(name, prop.PropId);
            }
            // Marked unsaved even if applying the view changed nothing.
            m_seq.UnsavedChanges = true;
            RefreshRows();
        }

        /// <summary>One checked item a prop: the props shown in the grid.</summary>
        private void toolStripDropDownButtonProps_DropDownOpening(object sender, EventArgs e)
        {
            // The menu is rebuilt each time it opens, so it reflects ShowInGrid as changed by
            // views or other edits since it was last shown.
            toolStripDropDownButtonProps.DropDownItems.Clear();
            foreach (SequencePropBase prop in m_seq.SeqPropList)
            {
                // Checked is set in the initializer before the handler is attached, so building
                // the menu fires no CheckedChanged. Tag carries the prop to the handler.
                ToolStripMenuItem item = new ToolStripMenuItem(prop.PropName) { Checked = prop.ShowInGrid, CheckOnClick = true, Tag = prop };
                item.CheckedChanged += propToolStripMenuItem_CheckedChanged;
                toolStripDropDownButtonProps.DropDownItems.Add(item);
            }
        }

        private void propToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle applies to the grid at once.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ((SequencePropBase)item.Tag).ShowInGrid = item.Checked;
            m_seq.UnsavedChanges = true;
            RefreshRows();
        }

        #endregion

        #region Playback

        private void PlayPreview(PlaybackRange range)
        {
            // A null prop means the whole preview plays, not the right view.
            StartPlayback(range, null);
        }

        /// <summary>Plays the range on the preview, or on the right view when a prop is given.</summary>
        private void StartPlayback(PlaybackRange range, SequencePropPE prop)
        {
            // Stopping first clears any earlier run's right prop and clock.
            StopPlayback();
            // visible uses the visible range at both ends, visible2end starts at the visible
            // start, beginning2visible ends at the visible end, and any other value plays from 0
            // to the sequence's end.
            bool fromVisible = range == PlaybackRange.visible || range == PlaybackRange.visible2end;
            bool toVisible = range == PlaybackRange.visible || range == PlaybackRange.beginning2visible;
            // Integer division turns centiseconds into a tick; with a TimerCSec of 5, centisecond
            // 1234 gives tick 246.
            m_playStartTick = m_playTick = (fromVisible ? timelineControl.StartCentisecond : 0) / EffectBaseClass.TimerCSec;
            // the last tick played, inside the sequence's intensity data
            m_playEndTick = Math.Min(toVisible ? timelineControl.EndCentisecond : m_seq.TotalCentiseconds, m_seq.TotalCentiseconds) / EffectBaseClass.TimerCSec - 1;
            if (prop != null)
            {
                // The timer thread and PaintRightWindow take this same lock, so resetting the prop
                // cannot interleave with its DoTick or painting.
                lock (prop)
                {
                    prop.ResetTicks(m_playTick);
                }
            }
            m_rightProp = prop;
            // Written directly, because the PlayState setter ignores any change away from Stopped.
            m_playState = PlayStateEnum.Playing;
            // Restart zeroes the elapsed time, so DoTick counts ticks from m_playStartTick.
            m_playClock.Restart();
            UpdateStatus();
        }

        public void StopPlayback()
        {
            // Written directly, bypassing the setter; the status and repaints below happen only
            // once the tab is loaded.
            m_playState = PlayStateEnum.Stopped;
            m_playClock.Stop();
            m_rightProp = null;
            // While unloaded, as during a re-run of Init, nothing is repainted.
            if (m_loaded)
            {
                UpdateStatus();
                glControlGrid.Invalidate();
                glControlLeft.Invalidate();
                glControlRight.Invalidate();
            }
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            StopPlayback();
        }

        /// <summary>
        /// Timer thread: moves playback on by the clock (or the right view's effect by a tick), then
        /// has the UI thread repaint.
        /// </summary>
        internal void DoTick(PlaybackLocationEnum location)
        {
            // Paused does nothing. Stopped falls through to the branch that animates the current
            // effect on the right view.
            if (!m_loaded || !IsHandleCreated || PlayState == PlayStateEnum.Paused)
            {
                return;
            }
            if (PlayState == PlayStateEnum.Playing)
            {
                // Elapsed milliseconds divided by EffectBaseClass.TimerMilliseconds gives the
                // ticks since the start; with 50-millisecond ticks, 1030 ms adds 20. The result
                // never passes the last tick.
                m_playTick = Math.Min(m_playEndTick, m_playStartTick + (int)(m_playClock.ElapsedMilliseconds / EffectBaseClass.TimerMilliseconds));
                SequencePropPE prop = m_rightProp;
                // the prop is locked while its intensities are calculated; that tick is skipped
                if (prop != null && Monitor.TryEnter(prop))
                {
                    // finally releases the lock even if the prop's DoTick throws.
                    try { prop.DoTick(m_playTick); }
                    finally { Monitor.Exit(prop); }
                }
            }
            else
            {
                // The field is copied before the null check, so it cannot become null between the
                // check and the use. The lock is the same one PaintRightWindow tries to take.
                rgbEffectsMixClass mix = m_rightMix;
                if (mix == null || !HasCurrentEffect)
                {
                    return;
                }
                lock (mix)
                {
                    mix.DoTick();
                }
            }
            // BeginInvoke posts the repaint to the UI thread without waiting for it. It needs a
            // window handle, which is why IsHandleCreated is checked first.
            BeginInvoke(new Action(() => AfterTick(location)));
        }

        private void AfterTick(PlaybackLocationEnum location)
        {
            if (m_seq == null)
            {
                return;
            }
            // The right view repaints on every tick, including the stopped-state effect animation.
            glControlRight.Invalidate();
            if (PlayState != PlayStateEnum.Playing)
            {
                return;
            }
            // Playback stops once the last tick is reached, and StopPlayback repaints the views.
            if (m_playTick >= m_playEndTick)
            {
                StopPlayback();
                return;
            }
            // the visible span follows the play cursor
            int csec = m_playTick * EffectBaseClass.TimerCSec, span = timelineControl.EndCentisecond - timelineControl.StartCentisecond;
            // When the cursor leaves the view, the view jumps so the cursor sits at its left edge
            // with the same width. With a span of 1500 and the cursor at 3010 past an end of 3000,
            // the new range is 3010 to 4510.
            if (csec < timelineControl.StartCentisecond || csec > timelineControl.EndCentisecond)
            {
                timelineControl.SetVisibleRange(csec, csec + span);
            }
            glControlGrid.Invalidate();
            // While a prop plays on the right view, the left side is not refreshed per tick.
            if (m_rightProp != null)
            {
                return;
            }
            switch (location)
            {
                case PlaybackLocationEnum.MainWindow:
                    Form1 main = ParentForm as Form1;
                    // Refresh paints at once, while Invalidate lets Windows merge repaints. The
                    // main form's ForcePlaybackRefresh chooses which one is used.
                    if (main != null && main.ForcePlaybackRefresh)
                        glControlLeft.Refresh();   // repaint at once, every tick
                    else
                        glControlLeft.Invalidate();
                    break;
                case PlaybackLocationEnum.SeparateWindow:
                    m_playbackForm.RefreshPreview();
                    break;
                default:
                    // no preview shown: the frame is drawn unseen so that the lights still get it
                    glControlLeft.MakeCurrent();
                    PaintSequencePreview(glControlLeft.ClientSize, true);
                    // The invalidate then lets the left view paint normally; since the location is
                    // not the main window, that paints thumbnails.
                    glControlLeft.Invalidate();
                    break;
            }
        }

        internal void PaintLeftWindow(PlaybackLocationEnum location)
        {
            if (!m_loaded)
            {
                return;
            }
            // The preview shows on the left only when the main window holds it, playback is
            // playing or paused, and no prop plays on the right. Lighting commands are sent only
            // while playing.
            if (location == PlaybackLocationEnum.MainWindow && PlayState != PlayStateEnum.Stopped && m_rightProp == null)
            {
                PaintSequencePreview(glControlLeft.ClientSize, PlayState == PlayStateEnum.Playing);
            }
            else
            {
                PaintThumbnails();
            }
        }

        /// <summary>The prop playing, else the current effect on the selected row's prop.</summary>
        public void PaintRightWindow(GLControl glControl)
        {
            // The playing prop comes first. Otherwise the current effect's mix is used, and with
            // no current effect nothing is painted.
            IPropPlayback mixer = m_rightProp != null ? (IPropPlayback)m_rightProp : HasCurrentEffect ? m_rightMix : null;
            // TryEnter skips this paint while the timer thread holds the lock, instead of blocking
            // the UI thread.
            if (!m_loaded || mixer == null || mixer.PropOrGroup == null || !Monitor.TryEnter(mixer))
            {
                return;
            }
            try
            {
                // Lighting commands are sent only while a prop is playing, not while one is paused
                // or an effect is animating.
                PaintMix(mixer, glControl.ClientSize, m_rightProp != null && PlayState == PlayStateEnum.Playing);
            }
            finally
            {
                Monitor.Exit(mixer);
            }
        }

        /// <summary>Paints the mix over the current viewport of the given size.</summary>
        private static void PaintMix(IPropPlayback mixer, Size size, bool sendLightingCommands)
        {
            // The projection is reset before SetScaleForEffectPlayback fits it to the prop and
            // returns the area to draw in.
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            RectangleF sizeAndOffset = SharedOutput.SetScaleForEffectPlayback(mixer.PropOrGroup, size);
            GL.MatrixMode(MatrixMode.Modelview);
            SharedOutput.PaintMix(mixer, MixChannel.combined, sizeAndOffset, sendLightingCommands);
            // The projection is reset again afterwards, so later drawing in this context does not
            // inherit the prop's scaling.
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.MatrixMode(MatrixMode.Modelview);
        }

        /// <summary>The separate playback window.</summary>
        public void PaintPreview(GLControl glControl)
        {
            if (m_loaded)
            {
                // The separate window sends lighting commands only while the whole preview is
                // playing.
                PaintSequencePreview(glControl.ClientSize, PlayState == PlayStateEnum.Playing && m_rightProp == null);
            }
        }

        /// <summary>The preview at the play tick, on the preview's background image, in the current GL context.</summary>
        private void PaintSequencePreview(Size size, bool sendLightingCommands)
        {
            // The background is set only when there is a preview, but the frame at m_playTick is
            // painted either way.
            if (m_seq.HasPreview)
            {
                SharedOutput.SetBackground(m_seq.Preview.BackgroundFile);
            }
            SharedOutput.PaintPreview(m_seq, m_playTick, size, sendLightingCommands);
        }

        public void UpdateVBO(int width, int height)
        {
            if (m_loaded && m_seq.HasPreview)
            {
                m_seq.Preview.UpdateVboIfNeeded(width, height);
            }
        }

        public void UpdateBrightness(float newValue)
        {
            if (m_loaded)
            {
                // The brightness is stored on the sequence, and both the left view and the
                // separate window repaint with it.
                m_seq.PlaybackBrightness = newValue;
                glControlLeft.Invalidate();
                m_playbackForm.RefreshPreview();
            }
        }

        private void toolStripDropDownButtonBrightness_DropDownOpening(object sender, EventArgs e)
        {
            // Item i is checked when i equals tenths minus 1, so 0.7 checks item 6 and a
            // brightness of 0 checks none.
            int tenths = (int)Math.Round(m_seq.PlaybackBrightness * 10);
            ToolStripItemCollection items = toolStripDropDownButtonBrightness.DropDownItems;
            for (int i = 0; i < items.Count; i++)
            {
                ((ToolStripMenuItem)items[i]).Checked = i == tenths - 1;
            }
        }

        private void m_seq_IntensityDataStateChanged(object sender, EventArgs e)
        {
            // The event may come from the background calculation's thread, and controls may only
            // be touched on the UI thread, so the update is posted there.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateStatus));
            }
            else
            {
                UpdateStatus();
            }
        }

        /// <summary>The preview's name with a spinner while calculating and a check when ready; play buttons.</summary>
        private void UpdateStatus()
        {
            // Before loading, the toolbar is left as it is.
            if (m_seq == null || !m_loaded)
            {
                return;
            }
            IntensityDataStateEnum state = m_seq.IntensityDataState;
            bool ready = state == IntensityDataStateEnum.ready;
            // the state in words too, beside the state's image
            toolStripLabelPreview.Text = (m_seq.HasPreview ? m_seq.PreviewName : "(no preview)")
                + (state == IntensityDataStateEnum.calculating ? " (calculating...)" : state == IntensityDataStateEnum.error ? " (calculation failed)" : "");
            // Having no preview outranks every calculation state and shows the warning image.
            toolStripLabelPreview.Image = !m_seq.HasPreview ? Properties.Resources.warning
                : state == IntensityDataStateEnum.calculating ? Properties.Resources.LoadingAnimation
                : ready ? Properties.Resources.GreenCircleCheckIcon
                : state == IntensityDataStateEnum.error ? Properties.Resources.WarningSign : null;
            toolStripLabelPreview.ToolTipText = state == IntensityDataStateEnum.calculating ? "Calculating the preview..." : ready ? "Ready to play" : "Preview of this sequence";
            // Playing needs both a preview and intensity data that is ready.
            toolStripButtonPlayAll.Enabled = toolStripButtonPlayVisible.Enabled = ready && m_seq.HasPreview;
            toolStripButtonPlayFromHere.Enabled = toolStripButtonPlayToHere.Enabled = ready && m_seq.HasPreview;
            // Pause and Stop are enabled while playing or paused, and Pause appears checked while
            // paused.
            toolStripButtonPause.Enabled = toolStripButtonStop.Enabled = PlayState != PlayStateEnum.Stopped;
            toolStripButtonPause.Checked = PlayState == PlayStateEnum.Paused;
        }

        #endregion

        #region Props list, scrolling and time line

        private void RefreshRows()
        {
            // Rows go prop by prop in list order, then track by track. Prop A with two tracks
            // followed by B with one gives A0, A1, B0.
            m_rows = m_seq.SeqPropList.Where(p => p.ShowInGrid)
                .SelectMany(p => Enumerable.Range(0, p.EventTrackCount).Select(p.GetEventTrack)).ToList();
            // The list box is rebound to the new list, so its rows match m_rows index for index.
            ListBoxProps.DataSource = m_rows;
            SyncScroll();
        }

        /// <summary>Rows that fit the grid, the last perhaps in part.</summary>
        private int VisiblePropCount()
        {
            // This rounds up: a grid 100 pixels high with 16-pixel items gives (100 + 15) / 16 = 7
            // rows, the seventh cut off.
            return (glControlGrid.Height + ListBoxProps.ItemHeight - 1) / ListBoxProps.ItemHeight;
        }

        private void SetTopRow(int row)
        {
            if (m_rows.Count > 0)
            {
                // The row is clamped to 0 through Count - 1. With no rows, TopIndex is left alone.
                ListBoxProps.TopIndex = Math.Max(0, Math.Min(row, m_rows.Count - 1));
            }
            SyncScroll();
        }

        /// <summary>The grid and its scroll bar follow the list's first row.</summary>
        private void SyncScroll()
        {
            // Maximum is the last row's index, and LargeChange is one page of rows less one.
            vScrollBarGrid.Maximum = Math.Max(0, m_rows.Count - 1);
            vScrollBarGrid.LargeChange = Math.Max(1, VisiblePropCount() - 1);
            // Value is clamped to Maximum, because a scroll bar throws ArgumentOutOfRangeException
            // for a value outside its range.
            vScrollBarGrid.Value = Math.Min(vScrollBarGrid.Maximum, ListBoxProps.TopIndex);
            glControlGrid.Invalidate();
        }

        private void vScrollBarGrid_Scroll(object sender, ScrollEventArgs e)
        {
            SetTopRow(e.NewValue);
        }

        private void ListBoxProps_SelectedIndexChanged(object sender, EventArgs e)
        {
            SyncScroll();
        }

        public void HandleMouseWheel(MouseEventArgs e)
        {
            if (!m_loaded)
            {
                return;
            }
            // A wheel notch is 120 units. Smaller deltas from fine-grained wheels still count as
            // one notch in their direction: 240 gives 2, 40 gives 1, -40 gives -1.
            int notches = e.Delta / 120 != 0 ? e.Delta / 120 : Math.Sign(e.Delta);
            // Ctrl zooms the timeline, Shift scrolls it in time, and the plain wheel scrolls rows.
            if ((ModifierKeys & Keys.Control) != 0)
            {
                // One zoom step per event, whatever the notch count.
                if (notches > 0)
                    timelineControl.ZoomIn(9L, 10L);
                else
                    timelineControl.ZoomOut(10L, 9L);
            }
            else if ((ModifierKeys & Keys.Shift) != 0)
            {
                int start = timelineControl.StartCentisecond, span = timelineControl.EndCentisecond - start;
                // Each notch moves the view by a tenth of its width, earlier for a positive delta.
                // From start 1000 with a span of 1500, one notch gives 850 to 2350.
                timelineControl.SetVisibleRange(start - notches * span / 10, start - notches * span / 10 + span);
            }
            else
            {
                // Each notch scrolls three rows, toward the top for a positive delta. SetTopRow
                // clamps the result.
                SetTopRow(ListBoxProps.TopIndex - notches * 3);
            }
        }

        private void timelineControl_VisibleRangeChanged(object sender, EventArgs e)
        {
            int start = timelineControl.StartCentisecond, span = timelineControl.EndCentisecond - start;
            // The range covers the sequence, or the visible end if that lies past it. LargeChange
            // equals the visible span, and SmallChange a tenth of it.
            hScrollBarGrid.Maximum = Math.Max(timelineControl.EndCentisecond, timelineControl.TotalCentiseconds);
            hScrollBarGrid.LargeChange = Math.Max(1, span);
            hScrollBarGrid.SmallChange = Math.Max(1, span / 10);
            hScrollBarGrid.Value = start;
            glControlGrid.Invalidate();
        }

        private void hScrollBarGrid_Scroll(object sender, ScrollEventArgs e)
        {
            int span = timelineControl.EndCentisecond - timelineControl.StartCentisecond;
            // The visible width stays the same, and only the start follows the scroll bar.
            timelineControl.SetVisibleRange(e.NewValue, e.NewValue + span);
        }

        /// <summary>The list's rows start level with the grid's, below the time line.</summary>
        private void timelineControl_Resize(object sender, EventArgs e)
        {
            panelListSpacer.Height = timelineControl.Height;
        }

        private void toolStripComboBoxTimingGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            glControlGrid.Invalidate();
        }

        private void toolStripSplitButtonTimingGrid_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens the drop-down, just as its arrow does.
            toolStripSplitButtonTimingGrid.ShowDropDown();
        }

        #endregion

        #region Grid painting

        private void glControlGrid_Load(object sender, EventArgs e)
        {
            // Set once the grid's GL context exists; Paint and Resize skip GL calls until then.
            m_gridLoaded = true;
            glControlGrid.MakeCurrent();
            GL.ClearColor(Color.FromArgb(24, 24, 24));
        }

        private void glControlGrid_Resize(object sender, EventArgs e)
        {
            if (m_gridLoaded)
            {
                // Mesa takes the window's new size at the next swap; without this the first paint is clipped
                glControlGrid.MakeCurrent();
                glControlGrid.SwapBuffers();
            }
            if (m_loaded)
            {
                // The number of rows that fit changes with the height, so the scroll bar is
                // resized.
                SyncScroll();
            }
        }

        private void glControlGrid_Paint(object sender, PaintEventArgs e)
        {
            if (!m_gridLoaded)
            {
                return;
            }
            glControlGrid.MakeCurrent();
            int width = glControlGrid.Width, height = glControlGrid.Height;
            // The viewport covers the whole control, and Ortho makes one unit one pixel with the
            // origin at the top left.
            GL.Viewport(0, 0, width, height);
            GL.Clear(ClearBufferMask.ColorBufferBit);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(0, width, height, 0, -1, 1);   // pixels, y down
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            // Before Init finishes, the grid shows only its cleared background.
            if (m_loaded)
            {
                PaintGrid(width, height);
            }
            glControlGrid.SwapBuffers();
        }

        private void PaintGrid(int width, int height)
        {
            // Rows use the list box's item height and top index, so grid rows line up with the
            // list's rows.
            int rowHeight = ListBoxProps.ItemHeight, top = ListBoxProps.TopIndex;
            int start = timelineControl.StartCentisecond, end = timelineControl.EndCentisecond, tg = TimingGridIdx;

            // Stops after the last row, or at the first row that would start below the grid.
            for (int row = top; row < m_rows.Count && (row - top) * rowHeight < height; row++)
            {
                int y = (row - top) * rowHeight;
                // Odd rows get a lighter band, striping the grid.
                if (row % 2 == 1)
                {
                    GL.Color3(Color.FromArgb(36, 36, 36));
                    GL.Rect(0, y, width, y + rowHeight);
                }
                // bottom is the row's last pixel line. A full-intensity ramp rises rowHeight - 3
                // pixels to y + 2, leaving a gap below the row above.
                PaintEvents(m_rows[row], y + rowHeight - 1, rowHeight - 3, start, end);
            }

            // the chosen timing grid's cells
            GL.Color3(Color.FromArgb(90, 90, 90));
            GL.Begin(PrimitiveType.Lines);
            if (m_seq.TimingGridCount > 0)
            {
                // Starts at the mark FindTimingIndex gives for the visible start, with Math.Max
                // turning a negative result into 0. The loop ends at the first mark past the
                // visible end.
                for (int i = Math.Max(0, m_seq.FindTimingIndex(tg, start)); i < m_seq.TimingCount(tg); i++)
                {
                    int csec = m_seq.StartCentisecond(tg, i);
                    if (csec > end)
                        break;
                    int x = timelineControl.Centisecond2Pixel(csec);
                    // The half-pixel offset centres each line on a pixel column, so it draws one
                    // pixel wide.
                    GL.Vertex2(x + 0.5f, 0);
                    GL.Vertex2(x + 0.5f, height);
                }
            }
            GL.End();

            GL.Enable(EnableCap.Blend);
            // Standard alpha blending lets the selection tint the events under it.
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            if (m_selectEndTime > m_selectStartTime)
            {
                // The two row indices may come in either order; the +1 takes in the whole last
                // row. With rows 5 and 3, a top row of 2 and 16-pixel rows, y1 is 16 and y2 is 64.
                int y1 = (Math.Min(m_selectStartPropIdx, m_selectEndPropIdx) - top) * rowHeight;
                int y2 = (Math.Max(m_selectStartPropIdx, m_selectEndPropIdx) - top + 1) * rowHeight;
                GL.Color4(Color.FromArgb(90, Color.Yellow));
                GL.Rect(timelineControl.Centisecond2Pixel(m_selectStartTime), y1, timelineControl.Centisecond2Pixel(m_selectEndTime), y2);
            }
            // Blending is turned off again, so the lines drawn next are opaque.
            GL.Disable(EnableCap.Blend);

            GL.Begin(PrimitiveType.Lines);
            // A drag line is drawn only while m_dragTimingMark differs from the InvalidTimingMark
            // sentinel.
            if (m_dragTimingMark != InvalidTimingMark)
            {
                GL.Color3(Color.White);
                GL.Vertex2(m_dragX + 0.5f, 0);
                GL.Vertex2(m_dragX + 0.5f, height);
            }
            // The red play cursor shows while playing or paused.
            if (PlayState != PlayStateEnum.Stopped)
            {
                int x = timelineControl.Centisecond2Pixel(m_playTick * EffectBaseClass.TimerCSec);
                GL.Color3(Color.Red);
                GL.Vertex2(x + 0.5f, 0);
                GL.Vertex2(x + 0.5f, height);
            }
            GL.End();
        }

        /// <summary>Each event as its intensity ramp, from the row's bottom up to the full height.</summary>
        private void PaintEvents(SeqEventCollectionBase track, int bottom, int fullHeight, int start, int end)
        {
            // Scales intensities to pixels, so SequenceClass.MaxIntensity reaches the full height.
            float scale = fullHeight / (float)SequenceClass.MaxIntensity;
            // Tracks sequenced by the pixel editor are blue; others are orange.
            GL.Color3(track.SequencedByPixelEditor ? Color.SteelBlue : Color.DarkOrange);
            GL.Begin(PrimitiveType.Quads);
            // Starts at the event FindEffectEventIndex gives for the visible start, with Math.Max
            // turning a negative result into 0.
            for (int i = Math.Max(0, track.FindEffectEventIndex(start)); i < track.EventCount; i++)
            {
                int startCSec, endCSec, startIntensity, endIntensity;
                string effect;
                track.GetEvent(i, out startCSec, out endCSec, out startIntensity, out endIntensity, out effect);
                // The break relies on events being stored in start order: the first one starting
                // at or after the visible end ends the loop.
                if (startCSec >= end)
                    break;
                // Events ending before the visible start are skipped.
                if (endCSec <= start)
                    continue;
                // a pixel's gap shows where one event ends and the next begins
                float x1 = timelineControl.Centisecond2Pixel(startCSec), x2 = Math.Max(x1 + 1, timelineControl.Centisecond2Pixel(endCSec) - 1);
                // The quad runs along the bottom edge, up to the end intensity on the right and
                // back at the start intensity on the left, drawing the event's ramp as a
                // trapezoid.
                GL.Vertex2(x1, bottom);
                GL.Vertex2(x2, bottom);
                GL.Vertex2(x2, bottom - endIntensity * scale);
                GL.Vertex2(x1, bottom - startIntensity * scale);
            }
            GL.End();
        }

        #endregion
    }
}
