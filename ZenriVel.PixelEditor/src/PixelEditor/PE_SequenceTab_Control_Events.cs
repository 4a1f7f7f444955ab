/*
 * Runs the tab's sequence-editor import and channel-removal workflows, its teardown, and its
 * toolbar, menu and grid-drop handlers. Import and removal follow the same path: stop playback,
 * let the user pick props in a channel dialog, pass the checked list to a FormCalcIntensityWait
 * dialog, redraw the grid, then report using that dialog's result and error text. Removal also
 * tries to save a backup first and lets the user abort if that fails. The remaining handlers
 * toggle timing-grid options, start or pause preview playback over a range, set playback
 * brightness, zoom the timeline, or turn a dropped string into an effect at the drop cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class PE_SequenceTab_Control : UserControl
    {
        public void ImportFromSequenceEditor()
        {
            // Playback is stopped before any dialog opens, so the preview is not running while
            // props are chosen and changed.
            StopPlayback();

            List<SequencePropPE> migratelist;
            using (var dialog = new FormSEChannelMigration())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.SetSequence(m_seq);
                // Any result other than OK leaves the method before the sequence is touched.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // The checked props are read inside the using block, while the dialog still
                // exists.
                migratelist = dialog.GetCheckedSeqProps();
            }

            DialogResult dr;
            string errorMsg;
            using (var dialog = new FormCalcIntensityWait())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MigrationList = migratelist;
                dr = dialog.ShowDialog(this);
                // The error text is copied out before the dialog is disposed, because it is shown
                // after the using block ends.
                errorMsg = dialog.LastErrorMessage;
            }

            // This runs whether the wait dialog reported success or failure, so the sequence is
            // recalculated in either case.
            CalcIntensityData.BackgroundCalc(m_seq);
            this.glControlGrid.Invalidate();

            const string caption = "Migrate From Sequence Editor";
            if (dr == DialogResult.OK)
            {
                int count = migratelist.Count;
                // The count is the size of the checked list, e.g. 1 gives "1 prop migrated
                // successfully" and 3 gives "3 props migrated successfully".
                MessageBox.Show(string.Concat(count, " prop", count == 1 ? "" : "s", " migrated successfully"), caption);
            }
            else
            {
                MessageBox.Show(errorMsg, caption);
            }
        }

        public void RemoveChannelsFromSequenceEditor()
        {
            StopPlayback();

            List<SequencePropPE> removalList;
            using (var dialog = new FormSEChannelDelete())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.SetSequence(m_seq);
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                removalList = dialog.GetCheckedSeqProps();
            }

            // A non-empty pathError marks a failed backup; if SaveSEBackup throws, path keeps its
            // empty start value.
            string path = string.Empty, pathError = string.Empty;
            try { path = m_seq.SaveSEBackup(); } catch (Exception ex) { pathError = ex.ToString(); }
            if (!string.IsNullOrEmpty(pathError))
            {
                // OK carries on with removal without a backup, while Cancel stops before the wait
                // dialog receives the list.
                if (MessageBox.Show(this, "An error occurred while saving a backup copy to:\n\n" + path + "\n\n" + pathError, "Sequence Editor Channel Data Removal", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            }
            else
            {
                MessageBox.Show(this, "Original sequence saved to:\n\n" + path, "Sequence Editor Channel Data Removal");
            }

            DialogResult dr;
            string errorMsg;
            using (var dialog = new FormCalcIntensityWait())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.RemovalList = removalList;
                dr = dialog.ShowDialog(this);
                errorMsg = dialog.LastErrorMessage;
            }

            this.glControlGrid.Invalidate();

            const string caption = "Remove Channel Data From Sequence Editor";
            if (dr == DialogResult.OK)
            {
                int count = removalList.Count;
                // For example, a list of 2 props gives "Data for 2 props removed successfully".
                MessageBox.Show(string.Concat("Data for ", count, " prop", count == 1 ? "" : "s", " removed successfully"), caption);
            }
            else
            {
                MessageBox.Show(errorMsg, caption);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components depend on the disposing flag; the steps after it run on
            // both paths.
            if (disposing && components != null)
                components.Dispose();

            if (timelineControl != null)
                timelineControl.Dispose();

            if (m_seq != null)
            {
                // Calculations are cancelled before the sequence is disposed, and the field is
                // then cleared so later code sees null.
                m_seq.CancelCalculations();
                m_seq.Dispose();
            }

            m_seq = null;

            if (ListBoxProps != null)
            {
                // WinForms does not allow Items.Clear while a DataSource is bound, so the binding
                // is removed first.
                ListBoxProps.DataSource = null;
                ListBoxProps.Items.Clear();
            }

            this.ListBoxProps = null;
            m_EffectDialog = null;
            ClearThumbnails();
            if (m_rightMix != null)
                m_rightMix.Dispose();

            base.Dispose(disposing);
        }

        #region Prop Grid Interaction

        private void lockTimingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The Checked state is flipped by hand and the new value is copied into the property
            // the grid reads.
            bool isChecked = !lockTimingsToolStripMenuItem1.Checked;
            lockTimingsToolStripMenuItem1.Checked = isChecked;
            this.TimingMarksLocked = isChecked;
        }

        private void dragEventsWithTimingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool isChecked = !dragEventsWithTimingsToolStripMenuItem1.Checked;
            dragEventsWithTimingsToolStripMenuItem1.Checked = isChecked;
            this.DragEventsWithTimings = isChecked;
        }

        private void addViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddPropView();
        }

        private void updateViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdatePropView();
        }

        private void deleteViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePropView();
        }

        #endregion

        #region Preview Controls

        private void toolStripSplitButtonTimingGrid_DropDownOpening(object sender, EventArgs e)
        {
            // The menu checks are reloaded from the properties each time the drop-down opens, so
            // changes made elsewhere show up.
            lockTimingsToolStripMenuItem1.Checked = this.TimingMarksLocked;
            dragEventsWithTimingsToolStripMenuItem1.Checked = this.DragEventsWithTimings;
        }
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            // Only Paused resumes playing; every other state, including Playing, becomes Paused.
            if (PlayState == PlayStateEnum.Paused)
            {
                PlayState = PlayStateEnum.Playing;
            }
            else
            {
                PlayState = PlayStateEnum.Paused;
            }
        }

        private void toolStripButtonPlayAll_Click(object sender, EventArgs e)
        {
            // Play All plays every prop over the full time span; Play Visible limits
            // playback to the visible columns.
            PlayPreview(PlaybackRange.full);
        }

        /// <summary>
        /// The range handlers differ only in the PlaybackRange value they pass to PlayPreview.
        /// </summary>
        private void toolStripButtonPlayFromHere_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.visible2end);
        }

        private void toolStripButtonPlayToHere_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.beginning2visible);
        }

        private void toolStripButtonPlayVisible_Click(object sender, EventArgs e)
        {
            PlayPreview(PlaybackRange.visible);
        }

        private void previewDesignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDesignView();
        }

        private void assignPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangePreview();
        }

        private void glControlGrid_DragDrop(object sender, DragEventArgs e)
        {
            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.
            Point point = glControlGrid.PointToClient(new Point(e.X, e.Y));

            // Integer division gives the visible row, e.g. ItemHeight 20 and Y 65 give row 3,
            // which becomes prop 13 when TopIndex is 10.
            int Row = point.Y / ListBoxProps.ItemHeight;
            int Visible = VisiblePropCount();

            // The row is checked against the visible count before TopIndex is added, so drops
            // below the last visible row are ignored.
            if ((Row >= 0) && (Row < Visible)) // in the range
            {
                Row += ListBoxProps.TopIndex;

                // This second check covers a partly filled last page, where a visible row slot has
                // no prop behind it.
                if (Row < ListBoxProps.Items.Count)
                {
                    int TimingGrid = this.toolStripComboBoxTimingGrid.SelectedIndex;
                    int Centisecond = timelineControl.Pixel2Centisecond(point.X);
                    // The drop X is turned into a centisecond on the timeline, then into the
                    // timing mark of the selected grid that holds it.
                    int Timemark = m_seq.FindTimingIndex(TimingGrid, Centisecond);

                    m_selectEndTime = m_seq.EndCentisecond(TimingGrid, Timemark);
                    // The selection covers exactly the dropped timing-mark cell on one prop row.
                    m_selectStartTime = m_seq.StartCentisecond(TimingGrid, Timemark);

                    m_selectStartPropIdx = m_selectEndPropIdx = Row;

                    // AddEffect works on the selection fields set just above, so they must be
                    // assigned before this call.
                    AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);

                    this.glControlGrid.Invalidate();
                }
            }
        }

        private void glControlGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Only copy drags that carry string data are accepted; otherwise Effect is left
            // unchanged and the drop is not offered.
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0
            && e.Data.GetDataPresent(typeof(string)))
                e.Effect = DragDropEffects.Copy;
        }

        #region Playback Brightness

        private void toolStripMenuItem10Pct_Click(object sender, EventArgs e)
        {
            // Brightness is stored as a fraction, so 10% is 0.10F and the 100% item sets 1.00F.
            m_seq.PlaybackBrightness = 0.10F;
        }

        private void toolStripMenuItem20Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.20F;
        }

        private void toolStripMenuItem30Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.30F;
        }

        private void toolStripMenuItem40Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.40F;
        }

        private void toolStripMenuItem50Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.50F;
        }

        private void toolStripMenuItem60Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.60F;
        }

        private void toolStripMenuItem70Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.70F;
        }

        private void toolStripMenuItem80Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.80F;
        }

        private void toolStripMenuItem90Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 0.90F;
        }

        private void toolStripMenuItem100Pct_Click(object sender, EventArgs e)
        {
            m_seq.PlaybackBrightness = 1.00F;
        }

        #endregion

        #region timeline controls
        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            // Zoom in and zoom out pass the same pair of numbers in swapped order.
            timelineControl.ZoomOut(10L, 9L);
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            timelineControl.ZoomIn(9L, 10L);
        }
        #endregion

        #endregion
    }
}
