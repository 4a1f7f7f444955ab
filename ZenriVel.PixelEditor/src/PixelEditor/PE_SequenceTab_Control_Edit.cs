/*
 * Handles editing in the sequence grid: mouse and arrow-key selection over timing cells and rows,
 * effect insertion, modification and deletion, the clipboard, undo and redo, dragging, adding and
 * deleting timing marks, and the effect thumbnails in the left view. The selection is held as a
 * centisecond span plus a start and an end row index. Cell numbers are turned into times through
 * the current timing grid. Each edit runs through EditSelection or Paste, which wrap the changes
 * in one sequence transaction, and then AfterEdit, which starts the intensity recalculation and
 * repaints. The current effect string feeds new cells, the right view's mixer and the highlighted
 * thumbnail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// The grid's editing: selection, effects, clipboard, undo, timing marks, shortcut keys and the
    /// thumbnails of the effects used on similar props.
    /// </summary>
    public partial class PE_SequenceTab_Control
    {
        /// <summary>
        /// Thumbnails are 64-pixel squares with 6-pixel gaps. A left view 300 pixels wide fits four
        /// per row, at x = 6, 76, 146 and 216; the fifth would end at 350 and wraps.
        /// </summary>
        private const int ThumbSize = 64, ThumbGap = 6;
        /// <summary>
        /// Shown by the help button; each line must match a case handled in ProcessKey.
        /// </summary>
        private const string ShortcutHelp =
            "E\tchoose the current effect (Effect Generator)\n" +
            "N, U, D\tOn, Ramp Up, Ramp Down with the current effect\n" +
            "Shift+N, U, D\tthe same, choosing the effect first\n" +
            "M\tModify the selection with the current effect\n" +
            "Shift+M\tModify, choosing the effect first\n" +
            "Del\tDelete the selected effects\n" +
            "Ctrl+X, C, V\tCut, Copy, Paste\n" +
            "Ctrl+Z, Y\tUndo, Redo\n" +
            "Arrows\tmove the selection a cell or a row\n" +
            "Shift+arrows\tgrow or shrink the selection\n" +
            "Space\tplay the visible part, or stop\n" +
            "Esc\tstop";

        /// <summary>
        /// The effect used for new cells; null or empty means none is chosen yet. Change it through
        /// SetCurrentEffect so the label and the right mixer follow.
        /// </summary>
        private string m_currentEffect;
        private rgbEffectsMixClass m_rightMix;   // the current effect on the selected row's prop
        /// <summary>
        /// The prop the cached thumbnail mixers were built for; PaintThumbnails clears the cache
        /// when the selected prop differs.
        /// </summary>
        private IPropOrGroup m_thumbProp;
        /// <summary>
        /// Keyed by the full effect string. Each mixer has already been ticked up to its thumbnail
        /// frame, so a repaint costs no ticking. ClearThumbnails disposes them.
        /// </summary>
        private readonly Dictionary<string, rgbEffectsMixClass> m_thumbMixers = new Dictionary<string, rgbEffectsMixClass>();
        /// <summary>
        /// Rebuilt on every PaintThumbnails, so hit testing matches what was last drawn.
        /// </summary>
        private readonly List<VisualEffectsMenuItem> m_visualEffects = new List<VisualEffectsMenuItem>();
        private PasteMode m_pasteMode = PasteMode.PasteByCell;
        /// <summary>
        /// Zero means the clipboard holds one effect from ClipboardCopyEffect, so paste by cell
        /// fills the whole selection.
        /// </summary>
        private int m_copyCellCount;   // cells of the last copy, for paste by cell
        /// <summary>
        /// The corner a drag or a shift-click selection grows from.
        /// </summary>
        private int m_anchorCell, m_anchorRow;
        private bool m_selecting;
        /// <summary>
        /// X is the timing grid index and Y the mark index; InvalidTimingMark means no drag is in
        /// progress.
        /// </summary>
        private Point m_dragTimingMark = InvalidTimingMark;   // timing grid and mark being dragged
        /// <summary>
        /// m_dragX follows the pointer during a mark drag. m_contextCsec is the time of the last
        /// mouse press in the grid, and the timing-mark menu items add or delete marks there.
        /// </summary>
        private int m_dragX, m_contextCsec;

        public bool HasCurrentEffect { get { return !String.IsNullOrEmpty(m_currentEffect); } }

        #region Current effect and thumbnails

        /// <summary>
        /// The effect must not be null, since it is split on '|'. With five or more fields, the
        /// label shows the part before ':' of the last two fields plus the first field. For
        /// example, "a|b|c|d:1|e:2" shows "d / e (a)"; shorter strings are shown whole.
        /// LoadRightMix(true) reloads even when the prop is unchanged.
        /// </summary>
        private void SetCurrentEffect(string effect)
        {
            m_currentEffect = effect;
            string[] parts = effect.Split('|');
            toolStripLabelEffect.Text = parts.Length >= 5
                ? parts[parts.Length - 2].Split(':')[0] + " / " + parts[parts.Length - 1].Split(':')[0] + " (" + parts[0] + ")"
                : effect;
            toolStripLabelEffect.ToolTipText = effect;
            LoadRightMix(true);
            glControlLeft.Invalidate();
            glControlRight.Invalidate();
        }

        /// <summary>The right view's mixer follows the selected row's prop and the current effect.</summary>
        private void LoadRightMix(bool reload)
        {
            // Only SelectedProp's prop is played, so a multi-row selection previews its start row.
            IPropOrGroup prop = SelectedProp;
            if (m_rightMix == null || m_rightMix.PropOrGroup != prop)
            {
                // The old mixer is disposed before being replaced, and a new prop forces a reload,
                // since a fresh mixer has no parameters yet.
                if (m_rightMix != null)
                {
                    m_rightMix.Dispose();
                }
                m_rightMix = prop == null ? null : new rgbEffectsMixClass(prop);
                reload = true;
            }
            if (reload && m_rightMix != null && HasCurrentEffect)
            {
                // Locking on the mixer keeps any other code that locks the same object from using
                // it while its parameters are replaced.
                lock (m_rightMix)
                {
                    m_rightMix.String2Parms(m_currentEffect, 0, 100);
                }
            }
        }

        /// <summary>Makes the effect current; the right view plays it.</summary>
        public void PlayEffect(string effect)
        {
            // Playback stops before the effect changes, so the new effect starts from a stopped
            // state.
            StopPlayback();
            SetCurrentEffect(effect);
        }

        public string FindThumbnail(MouseEventArgs e)
        {
            // The hit test uses the top-down window coordinates that PaintThumbnails stored. It
            // returns null when no thumbnail is under the point.
            return m_visualEffects.Where(item => item.Contains(e.X, e.Y)).Select(item => item.Effect).FirstOrDefault();
        }

        /// <summary>One effect on the clipboard, pasted over the whole selection.</summary>
        public void ClipboardCopyEffect(string effect)
        {
            if (!String.IsNullOrEmpty(effect))
            {
                // Paste reads the text before the first '^' as a duration. A zero duration makes
                // PasteByTime end at the selection end and RepeatToFit fall back to stretching. An
                // empty effect leaves the clipboard as it was.
                Clipboard.SetText("00^" + effect);
                m_copyCellCount = 0;
            }
        }

        public void ClipboardCopyCurrentEffect()
        {
            ClipboardCopyEffect(m_currentEffect);
        }

        private void ClearThumbnails()
        {
            // Each cached mixer is disposed before the cache is emptied.
            foreach (rgbEffectsMixClass mixer in m_thumbMixers.Values)
            {
                mixer.Dispose();
            }
            m_thumbMixers.Clear();
            m_thumbProp = null;
        }

        /// <summary>
        /// The effects used on props like the selected row's, each shown at its thumbnail frame;
        /// their places are kept for FindThumbnail.
        /// </summary>
        private void PaintThumbnails()
        {
            // Cleared first, so a null prop leaves no stale hit areas.
            m_visualEffects.Clear();
            IPropOrGroup prop = SelectedProp;
            if (prop != m_thumbProp)
            {
                ClearThumbnails();
                m_thumbProp = prop;
            }
            if (prop == null)
            {
                return;
            }
            Size client = glControlLeft.ClientSize;
            int x = ThumbGap, y = ThumbGap;
            foreach (string effect in m_seq.GetEffectsRelatedToProp(prop))
            {
                // Wrapping is checked before the bottom edge, and the first tile that would
                // overflow the bottom ends the loop. Effects past it are not drawn or cached.
                if (x + ThumbSize > client.Width)
                {
                    x = ThumbGap;
                    y += ThumbSize + ThumbGap;
                }
                if (y + ThumbSize > client.Height)
                {
                    break;
                }
                rgbEffectsMixClass mixer;
                if (!m_thumbMixers.TryGetValue(effect, out mixer))
                {
                    // The effect is parsed, then ticked from 0 through RecommendedThumbnailFrame
                    // inclusive, so the mixer holds that frame when drawn.
                    mixer = new rgbEffectsMixClass(prop);
                    mixer.String2Parms(effect, 0, 100);
                    for (int tick = 0; tick <= mixer.RecommendedThumbnailFrame; tick++)
                    {
                        mixer.DoTick(tick);
                    }
                    m_thumbMixers.Add(effect, mixer);
                }
                // OpenGL counts viewport rows from the bottom. With a client height of 400 and y =
                // 6, the tile's viewport starts at 400 - 6 - 64 = 330.
                GL.Viewport(x, client.Height - y - ThumbSize, ThumbSize, ThumbSize);
                // The tile background is dim gray for the current effect and near black otherwise.
                GL.Color3(effect == m_currentEffect ? Color.DimGray : Color.FromArgb(40, 40, 40));
                GL.Rect(-1, -1, 1, 1);
                PaintMix(mixer, new Size(ThumbSize, ThumbSize), false);
                m_visualEffects.Add(new VisualEffectsMenuItem(effect, x, y, ThumbSize, ThumbSize));
                x += ThumbSize + ThumbGap;
            }
            // Restores the full viewport for whatever the left view paints next.
            GL.Viewport(client);
        }

        #endregion

        #region Selection

        private IPropOrGroup SelectedProp
        {
            // Uses the selection's start row, clamped into range, and gives null when there are no
            // rows.
            get { return m_rows.Count == 0 ? null : m_rows[Math.Max(0, Math.Min(m_selectStartPropIdx, m_rows.Count - 1))].PropOrGroup; }
        }

        private List<SeqEventCollectionBase> SelectedTracks()
        {
            int first = Math.Min(m_selectStartPropIdx, m_selectEndPropIdx), last = Math.Max(m_selectStartPropIdx, m_selectEndPropIdx);
            // Covers the rows between the two indices in either order. An empty time span yields
            // no rows, which callers treat as nothing selected.
            return m_selectEndTime > m_selectStartTime ? m_rows.Skip(first).Take(last - first + 1).ToList() : new List<SeqEventCollectionBase>();
        }

        private int RowAt(int y)
        {
            // The row under a y pixel, counted from the list's scroll position. For example,
            // TopIndex 10, ItemHeight 20 and y = 45 give row 12. The result is clamped to existing
            // rows.
            return Math.Max(0, Math.Min(m_rows.Count - 1, ListBoxProps.TopIndex + y / ListBoxProps.ItemHeight));
        }

        private int CellAt(int csec)
        {
            // The time is clamped to the sequence before lookup, and a negative index from
            // FindTimingIndex becomes cell 0.
            return Math.Max(0, m_seq.FindTimingIndex(TimingGridIdx, Math.Max(0, Math.Min(csec, m_seq.TotalCentiseconds - 1))));
        }

        /// <summary>Selects the cells between the two (either order) on the rows between the two.</summary>
        private void SelectCells(int cell1, int cell2, int row1, int row2)
        {
            // Cells are clamped to the grid. Cells 5 and 2 select from the start of cell 2 to the
            // end of cell 5, so the time span is ordered.
            int tg = TimingGridIdx, last = m_seq.TimingCount(tg) - 1;
            m_selectStartTime = m_seq.StartCentisecond(tg, Math.Max(0, Math.Min(Math.Min(cell1, cell2), last)));
            m_selectEndTime = m_seq.EndCentisecond(tg, Math.Max(0, Math.Min(Math.Max(cell1, cell2), last)));
            // The rows keep their given order, because SelectedProp uses the start row and
            // MoveSelection moves the end row.
            m_selectStartPropIdx = Math.Max(0, Math.Min(row1, m_rows.Count - 1));
            m_selectEndPropIdx = Math.Max(0, Math.Min(row2, m_rows.Count - 1));
            SelectionChanged();
        }

        private void SelectionChanged()
        {
            // Passes false, so the right mixer is rebuilt only when the selected prop changes.
            LoadRightMix(false);
            glControlGrid.Invalidate();
            glControlLeft.Invalidate();
            glControlRight.Invalidate();
        }

        /// <summary>Moves the selection, or with extend grows or shrinks its end, keeping it in sight.</summary>
        private void MoveSelection(int cells, int rows, bool extend)
        {
            if (m_rows.Count == 0)
            {
                return;
            }
            // The selection end is exclusive, so the last cell is found from the end time minus
            // one.
            int startCell = CellAt(m_selectStartTime), endCell = CellAt(m_selectEndTime - 1);
            if (extend)
            {
                // Extending keeps the start cell and start row, and the end cell cannot pass the
                // start. From cells 3..3, a move of -1 stays at 3, so the selection never shrinks
                // below one cell.
                SelectCells(startCell, Math.Max(startCell, endCell + cells), m_selectStartPropIdx, m_selectEndPropIdx + rows);
            }
            else
            {
                // A plain move collapses to one cell, stepped from the start cell in time and from
                // the end row vertically.
                SelectCells(startCell + cells, startCell + cells, m_selectEndPropIdx + rows, m_selectEndPropIdx + rows);
            }
            // Keeps the end row in sight. With TopIndex 10 and visible 8, row 18 scrolls the top
            // to 11, and a row above 10 becomes the top.
            int row = m_selectEndPropIdx, visible = Math.Max(1, VisiblePropCount() - 1);
            if (row < ListBoxProps.TopIndex || row >= ListBoxProps.TopIndex + visible)
            {
                SetTopRow(row < ListBoxProps.TopIndex ? row : row - visible + 1);
            }
            // The timeline scrolls by the visible span's width, so the zoom is kept while the
            // selection's end or start comes into view.
            int span = timelineControl.EndCentisecond - timelineControl.StartCentisecond;
            if (m_selectEndTime > timelineControl.EndCentisecond)
            {
                timelineControl.SetVisibleRange(m_selectEndTime - span, m_selectEndTime);
            }
            else if (m_selectStartTime < timelineControl.StartCentisecond)
            {
                timelineControl.SetVisibleRange(m_selectStartTime, m_selectStartTime + span);
            }
        }

        /// <summary>The timing mark under x that may be dragged, else -1 (mark 0 never moves).</summary>
        private int DraggableMarkAt(int x)
        {
            int tg = TimingGridIdx;
            // The grid count is tested before TimingGrid(tg) is called, so a sequence without
            // grids returns early.
            if (TimingMarksLocked || m_seq.TimingGridCount == 0 || m_seq.TimingGrid(tg).IsFixed || !m_seq.TimingGrid(tg).CanDragTiming)
            {
                return -1;
            }
            // The pointer's time is snapped to the nearest mark, which counts only when it lies
            // within 3 pixels of the pointer.
            int mark = m_seq.SnapCentisecond(tg, timelineControl.Pixel2Centisecond(x));
            return Math.Abs(timelineControl.Centisecond2Pixel(mark) - x) <= 3 ? m_seq.FindTimingIndex(tg, mark) : -1;
        }

        private void glControlGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Taking focus lets ProcessKey accept the shortcut keys afterwards.
            glControlGrid.Focus();
            if (!m_loaded || m_rows.Count == 0)
            {
                return;
            }
            int csec = timelineControl.Pixel2Centisecond(e.X), row = RowAt(e.Y), cell = CellAt(csec);
            // Recorded for any button, so the timing-mark menu acts where the right-click
            // happened.
            m_contextCsec = csec;
            if (e.Button == MouseButtons.Left)
            {
                int mark = DraggableMarkAt(e.X);
                // A draggable mark takes priority over selecting, and the test against 0 keeps
                // mark 0 in place.
                if (mark > 0)
                {
                    m_dragTimingMark = new Point(TimingGridIdx, mark);
                    m_dragX = e.X;
                    return;
                }
                // Shift keeps the previous anchor, so a shift-click extends from it.
                if ((ModifierKeys & Keys.Shift) == 0)
                {
                    m_anchorCell = cell;
                    m_anchorRow = row;
                }
                m_selecting = true;
                SelectCells(m_anchorCell, cell, m_anchorRow, row);
            }
            else if (e.Button == MouseButtons.Right && !(SelectedTracks().Contains(m_rows[row]) && csec >= m_selectStartTime && csec < m_selectEndTime))
            {
                m_anchorCell = cell;
                m_anchorRow = row;
                SelectCells(cell, cell, row, row);
            }
        }

        private void glControlGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_loaded || m_rows.Count == 0)
            {
                return;
            }
            // The grid does one of three things: it repaints a mark drag, grows the selection from
            // the anchor while the button is held, or otherwise shows the split cursor over
            // draggable marks.
            if (m_dragTimingMark != InvalidTimingMark)
            {
                m_dragX = e.X;
                glControlGrid.Invalidate();
            }
            else if (m_selecting)
            {
                SelectCells(m_anchorCell, CellAt(timelineControl.Pixel2Centisecond(e.X)), m_anchorRow, RowAt(e.Y));
            }
            else
            {
                glControlGrid.Cursor = DraggableMarkAt(e.X) > 0 ? Cursors.VSplit : Cursors.Default;
            }
        }

        private void glControlGrid_MouseUp(object sender, MouseEventArgs e)
        {
            m_selecting = false;
            if (m_dragTimingMark != InvalidTimingMark)
            {
                Point mark = m_dragTimingMark;
                // The drag state is cleared before the move, so it ends even when the move is
                // refused. AfterEdit runs only if MoveTimingMark reports a change.
                m_dragTimingMark = InvalidTimingMark;
                if (m_seq.MoveTimingMark(mark.X, mark.Y, timelineControl.Pixel2Centisecond(e.X)))
                {
                    AfterEdit();
                }
                glControlGrid.Invalidate();
            }
        }

        /// <summary>Selects the effect under the pointer whole and opens the generator on it.</summary>
        private void glControlGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The second press already set m_selecting in MouseDown. Clearing it keeps later moves
            // from resizing the selection made here.
            m_selecting = false;
            if (!m_loaded || m_rows.Count == 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            int row = RowAt(e.Y), csec = timelineControl.Pixel2Centisecond(e.X), start, end;
            string effect;
            SeqEventCollectionPE track = m_rows[row] as SeqEventCollectionPE;
            // Looks for an effect covering the clicked centisecond on a Pixel Editor row. Other
            // rows, or empty cells, do nothing.
            if (track == null || !track.GetEffectBoundary(csec, csec + 1, out effect, out start, out end))
            {
                return;
            }
            // The selection takes the effect's own bounds, which need not fall on cells.
            m_selectStartTime = start;
            m_selectEndTime = end;
            m_selectStartPropIdx = m_selectEndPropIdx = row;
            SelectionChanged();
            string newEffect = EditEffect(effect, "Modify the selected effect");
            if (newEffect != null)
            {
                SetCurrentEffect(newEffect);
                // Modify uses the captured bounds, so the whole effect changes even if the
                // selection moves later.
                EditSelection(t => t.Modify(start, end, newEffect));
            }
        }

        #endregion

        #region Editing

        /// <summary>Opens the Effect Generator on the effect; the new effect, or null when cancelled.</summary>
        private string EditEffect(string effect, string info)
        {
            StopPlayback();
            m_EffectDialog.InfoText = info;
            // Passes the sequence's preview if it has one, else an empty list.
            m_EffectDialog.LoadPreviews(m_seq.HasPreview ? new[] { m_seq.PreviewName } : new string[0]);
            m_EffectDialog.ShowCancel = true;
            // With no effect given, the dialog keeps whatever effect string it already holds.
            if (!String.IsNullOrEmpty(effect))
            {
                m_EffectDialog.EffectString = effect;
            }
            return m_EffectDialog.ShowDialog(this) == DialogResult.OK ? m_EffectDialog.EffectString : null;
        }

        /// <summary>
        /// Returns true only when an effect was chosen and made current.
        /// </summary>
        private bool ChooseEffect()
        {
            string effect = EditEffect(m_currentEffect, "Choose the effect for new cells");
            if (effect != null)
            {
                SetCurrentEffect(effect);
            }
            return effect != null;
        }

        /// <summary>Applies the edit to each selected Pixel Editor row, as one undo step.</summary>
        private void EditSelection(Action<SeqEventCollectionPE> edit)
        {
            // Only Pixel Editor rows are edited; other selected rows are skipped. With none, no
            // transaction or repaint happens.
            List<SeqEventCollectionPE> tracks = SelectedTracks().OfType<SeqEventCollectionPE>().ToList();
            if (tracks.Count == 0)
            {
                return;
            }
            // The transaction ends when the using block is left, so every row's change is undone
            // as one step.
            using (m_seq.StartTransaction("edit"))
            {
                tracks.ForEach(edit);
            }
            AfterEdit();
        }

        private void AfterEdit()
        {
            // The intensity data is recalculated in the background after each change, and the
            // views repaint.
            CalcIntensityData.BackgroundCalc(m_seq);
            SelectionChanged();
        }

        /// <summary>The current effect over the selection, ramping from start to end intensity.</summary>
        private void AddEffect(int startIntensity, int endIntensity)
        {
            // Without a current effect, the user is asked for one first; cancelling adds nothing.
            if (HasCurrentEffect || ChooseEffect())
            {
                EditSelection(t => t.Add(m_selectStartTime, m_selectEndTime, startIntensity, endIntensity, m_currentEffect));
            }
        }

        /// <summary>A new effect for the events in the selection, each keeping its shape.</summary>
        private void ModifySelection(bool chooseEffect)
        {
            string effect = m_currentEffect;
            if (chooseEffect)
            {
                // The dialog starts from the first effect found in the selection, top row first,
                // else the current effect.
                string first = SelectedTracks().OfType<SeqEventCollectionPE>().Select(t => t.GetEffect(m_selectStartTime, m_selectEndTime)).FirstOrDefault(f => f != null);
                effect = EditEffect(first ?? m_currentEffect, "Modify the effects in the selection");
                if (effect == null)
                {
                    return;
                }
                SetCurrentEffect(effect);
            }
            // Without choosing, an empty current effect does nothing.
            if (!String.IsNullOrEmpty(effect))
            {
                EditSelection(t => t.Modify(m_selectStartTime, m_selectEndTime, effect));
            }
        }

        private void DeleteSelection()
        {
            // Deleting writes zero intensity with a null effect over the selected span.
            EditSelection(t => t.Add(m_selectStartTime, m_selectEndTime, 0, 0, null));
        }

        /// <summary>A line per selected row, as the rows' clipboard strings.</summary>
        private void CopySelection()
        {
            List<SeqEventCollectionBase> tracks = SelectedTracks();
            if (tracks.Count > 0)
            {
                // Every selected row is copied, including rows that are not Pixel Editor rows, as
                // one line each, joined by '\n'.
                Clipboard.SetText(String.Join("\n", tracks.Select(t => t.Events2String(m_selectStartTime, m_selectEndTime))));
                // Counts the cells the copy spans: a selection over cells 4 to 6 stores 3.
                m_copyCellCount = CellAt(m_selectEndTime - 1) - CellAt(m_selectStartTime) + 1;
            }
        }

        /// <summary>
        /// Line i of the clipboard goes to the i-th row from the selection's top; a single line goes
        /// to every selected row. The paste mode places it in time.
        /// </summary>
        private void Paste()
        {
            if (!Clipboard.ContainsText() || m_selectEndTime <= m_selectStartTime)
            {
                return;
            }
            // Carriage returns are dropped, so text pasted from other programs splits into the
            // same lines.
            string[] lines = Clipboard.GetText().Replace("\r", "").Split('\n');
            int first = Math.Min(m_selectStartPropIdx, m_selectEndPropIdx);
            // One line goes to every selected row. Several lines fill that many rows from the top,
            // even past the selection's bottom, stopping at the last row. Three lines with top row
            // 5 fill rows 5, 6 and 7.
            int rows = lines.Length == 1 ? Math.Abs(m_selectEndPropIdx - m_selectStartPropIdx) + 1 : lines.Length;
            int tg = TimingGridIdx, start = m_selectStartTime, end = m_selectEndTime;
            using (m_seq.StartTransaction("paste"))
            {
                for (int i = 0; i < rows && first + i < m_rows.Count; i++)
                {
                    SeqEventCollectionPE track = m_rows[first + i] as SeqEventCollectionPE;
                    string line = lines[lines.Length == 1 ? 0 : i];
                    int duration;
                    // A row that is not a Pixel Editor row, or a line with no leading number, is
                    // skipped but still uses its line.
                    if (track == null || !Int32.TryParse(line.Split('^')[0], out duration))
                    {
                        continue;
                    }
                    switch (m_pasteMode)
                    {
                        case PasteMode.PasteByTime:
                            // Pastes the copied length from the selection start, clamped to the
                            // sequence end. A zero length fills up to the selection end.
                            track.PasteCell(start, Math.Min(m_seq.TotalCentiseconds, duration > 0 ? start + duration : end), line, true);
                            break;
                        case PasteMode.RepeatToFit when duration > 0:
                            track.PasteCellRepeat(start, end, line);
                            break;
                        case PasteMode.StretchToFit:
                        case PasteMode.RepeatToFit:   // one copied effect ("00") has no length to repeat
                            track.PasteCell(start, end, line);
                            break;
                        default:
                            // Paste by cell keeps the copied cell count. Three copied cells pasted
                            // at cell 10 end at the end of cell 12, clamped to the last cell; a
                            // count of 0 fills the selection.
                            int lastCell = Math.Min(CellAt(start) + m_copyCellCount - 1, m_seq.TimingCount(tg) - 1);
                            track.PasteCell(start, m_copyCellCount > 0 ? m_seq.EndCentisecond(tg, lastCell) : end, line);
                            break;
                    }
                }
            }
            AfterEdit();
        }

        private void UndoRedo(bool undo)
        {
            // With nothing to undo or redo, nothing happens and nothing is repainted.
            if (undo ? m_seq.HasUndoOperations : m_seq.HasRedoOperations)
            {
                if (undo)
                    m_seq.Undo();
                else
                    m_seq.Redo();
                AfterEdit();
            }
        }

        public bool ProcessKey(Keys keyData)
        {
            // Returns false when no sequence is loaded or neither the grid nor the row list has
            // focus, and for keys not listed, so the key is left to other handlers.
            if (!m_loaded || !(glControlGrid.Focused || ListBoxProps.Focused))
            {
                return false;
            }
            int max = SequenceClass.MaxIntensity;
            // keyData is matched exactly, so a key with extra modifiers, such as Ctrl+Shift+Z,
            // matches no case.
            switch (keyData)
            {
                case Keys.E: ChooseEffect(); break;
                case Keys.N: AddEffect(max, max); break;
                case Keys.U: AddEffect(0, max); break;
                case Keys.D: AddEffect(max, 0); break;
                case Keys.Shift | Keys.N: if (ChooseEffect()) AddEffect(max, max); break;
                case Keys.Shift | Keys.U: if (ChooseEffect()) AddEffect(0, max); break;
                case Keys.Shift | Keys.D: if (ChooseEffect()) AddEffect(max, 0); break;
                case Keys.M: ModifySelection(false); break;
                case Keys.Shift | Keys.M: ModifySelection(true); break;
                case Keys.Delete: DeleteSelection(); break;
                // Copy must come first, since delete clears the cells it reads.
                case Keys.Control | Keys.X: CopySelection(); DeleteSelection(); break;
                case Keys.Control | Keys.C: CopySelection(); break;
                case Keys.Control | Keys.V: Paste(); break;
                case Keys.Control | Keys.Z: UndoRedo(true); break;
                case Keys.Control | Keys.Y: UndoRedo(false); break;
                case Keys.Left: MoveSelection(-1, 0, false); break;
                case Keys.Right: MoveSelection(1, 0, false); break;
                case Keys.Up: MoveSelection(0, -1, false); break;
                case Keys.Down: MoveSelection(0, 1, false); break;
                case Keys.Shift | Keys.Left: MoveSelection(-1, 0, true); break;
                case Keys.Shift | Keys.Right: MoveSelection(1, 0, true); break;
                case Keys.Shift | Keys.Up: MoveSelection(0, -1, true); break;
                case Keys.Shift | Keys.Down: MoveSelection(0, 1, true); break;
                case Keys.Space:
                    // Space toggles playback. It starts only when the play-visible button is
                    // enabled.
                    if (PlayState != PlayStateEnum.Stopped)
                        StopPlayback();
                    else if (toolStripButtonPlayVisible.Enabled)
                        PlayPreview(PlaybackRange.visible);
                    break;
                case Keys.Escape: StopPlayback(); break;
                default: return false;
            }
            return true;
        }

        #endregion

        #region Menus and buttons

        private void contextMenuStripGrid_Opening(object sender, CancelEventArgs e)
        {
            if (!m_loaded)
            {
                // The menu does not open until a sequence is loaded.
                e.Cancel = true;
                return;
            }
            // Editing items need a Pixel Editor row in the selection. Copy accepts any selected
            // row, as CopySelection does.
            bool cells = SelectedTracks().OfType<SeqEventCollectionPE>().Any();
            onToolStripMenuItem.Enabled = rampUpToolStripMenuItem.Enabled = rampDownToolStripMenuItem.Enabled = cells;
            modifyToolStripMenuItem.Enabled = cutToolStripMenuItem.Enabled = deleteToolStripMenuItem.Enabled = cells;
            copyToolStripMenuItem.Enabled = SelectedTracks().Count > 0;
            pasteToolStripMenuItem.Enabled = cells && Clipboard.ContainsText();
            // Each paste-mode item must be a menu item whose Tag is a PasteMode. The item matching
            // the current mode is checked.
            foreach (ToolStripMenuItem item in pasteModeToolStripMenuItem.DropDownItems)
            {
                item.Checked = (PasteMode)item.Tag == m_pasteMode;
            }
            undoToolStripMenuItem.Enabled = m_seq.HasUndoOperations;
            redoToolStripMenuItem.Enabled = m_seq.HasRedoOperations;
            // Timing marks can be added or deleted only when a grid exists, marks are unlocked and
            // the grid allows the change.
            bool marks = m_seq.TimingGridCount > 0 && !TimingMarksLocked;
            addTimingMarkToolStripMenuItem.Enabled = marks && m_seq.CanInsertTiming(TimingGridIdx);
            deleteTimingMarkToolStripMenuItem.Enabled = marks && m_seq.CanDeleteTiming(TimingGridIdx);
            timingMarkToolStripMenuItem.ToolTipText = TimingMarksLocked ? "Unlock the timings in the Timing Grid menu first" : null;
        }

        private void onToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddEffect(SequenceClass.MaxIntensity, SequenceClass.MaxIntensity);
        }

        private void rampUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddEffect(0, SequenceClass.MaxIntensity);
        }

        private void rampDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddEffect(SequenceClass.MaxIntensity, 0);
        }

        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModifySelection(true);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelection();
            DeleteSelection();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelection();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void pasteModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Tag holds the PasteMode it selects.
            m_pasteMode = (PasteMode)((ToolStripItem)sender).Tag;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelection();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UndoRedo(true);
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UndoRedo(false);
        }

        private void addTimingMarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds the mark at the time of the press that opened the menu. AfterEdit runs only
            // when the sequence reports a change.
            if (m_seq.AddTimingMark(TimingGridIdx, m_contextCsec))
            {
                AfterEdit();
            }
        }

        private void deleteTimingMarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_seq.DeleteTimingMark(TimingGridIdx, m_contextCsec))
            {
                AfterEdit();
            }
        }

        private void toolStripButtonEffect_Click(object sender, EventArgs e)
        {
            ChooseEffect();
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, ShortcutHelp, "Shortcut Keys");
        }

        private void ListBoxProps_MouseDown(object sender, MouseEventArgs e)
        {
            int row = ListBoxProps.IndexFromPoint(e.Location);
            // A right-click also selects the row, so the play-prop menu acts on the row under the
            // pointer.
            if (e.Button == MouseButtons.Right && row >= 0)
            {
                ListBoxProps.SelectedIndex = row;
            }
        }

        /// <summary>Plays the visible part of the prop on the right view; again, stops.</summary>
        private void ListBoxProps_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // While a prop plays, a double-click stops it. A miss gives index -1, which PlayProp
            // ignores.
            if (m_rightProp != null)
                StopPlayback();
            else
                PlayProp(ListBoxProps.IndexFromPoint(e.Location), PlaybackRange.visible);
        }

        private void playPropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Tag holds the range to play.
            PlayProp(ListBoxProps.SelectedIndex, (PlaybackRange)((ToolStripItem)sender).Tag);
        }

        private void PlayProp(int row, PlaybackRange range)
        {
            // Out-of-range indices and rows that are not Pixel Editor rows play nothing.
            SeqEventCollectionPE track = row >= 0 && row < m_rows.Count ? m_rows[row] as SeqEventCollectionPE : null;
            if (track != null)
            {
                StartPlayback(range, track.SeqProp);
            }
        }

        #endregion
    }
}
