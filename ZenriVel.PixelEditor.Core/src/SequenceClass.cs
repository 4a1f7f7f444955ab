/*
 * Links a lighting sequence file, read through SESequenceClass, with the pixel editor's own .lpe
 * XML file and a binary intensity file, and keeps the per-prop entries in SeqPropList in step with
 * the assigned preview. Load reads the sequence first, which fixes the length in centiseconds and
 * ticks, then ReadPEFile applies saved settings, assigns the preview (which rebuilds SeqPropList
 * through UpdatePropLists) and feeds each saved prop entry its data. Timing mark edits go to the
 * loaded sequence's grids, push operations on the inherited undo stack and set UnsavedSEChanges,
 * which also sets UnsavedChanges. SavePEFile rotates a backup, writes the XML, and writes the
 * sequence file only when SE changes are pending; WriteIntensityFile flattens pixel editor props
 * into channel ranges and a tick-by-channel byte table.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using System.Threading;
using System.IO;
using System.Text;

using BelmeVan;

using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Wrapper class to access RALLEREX Sequence object
    /// </summary>
    public class SequenceClass : UndoRedoManager, IDisposable
    {
        #region File info
        /// <summary>
        /// ChangeExtension in the constructor swaps the sequence file's extension for this one to
        /// get PEXmlFilename, so "show.seq" pairs with "show.lpe" in the same folder.
        /// </summary>
        public const string PEFileExt = ".lpe";
        public const string PEFileVer = "1";
        public const string PEEffectType = "pixelEffect";
        /// <summary>
        /// First int written to the intensity file by WriteIntensityFile, ahead of the tick length,
        /// tick count and prop count.
        /// </summary>
        public const int BlobFileVersion = 1;

        /// <summary>
        /// Set once in the constructor; every other file name in this region is derived from it or
        /// from PEXmlFilename.
        /// </summary>
        public string RALLEREXFilename { get; private set; }
        /// <summary>
        /// Returns only the name part of the sequence path, or an empty string when no path is set;
        /// ReadPEFile uses it to label a preview imported from this file.
        /// </summary>
        public string ShortFilename {
            get { 
                if(!String.IsNullOrEmpty(RALLEREXFilename))
                {
                    return Path.GetFileName(RALLEREXFilename);
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Derived in the constructor from RALLEREXFilename and read and written by ReadPEFile and
        /// SavePEFile.
        /// </summary>
        public string PEXmlFilename { get; private set; } // this stuff goes in the .lpe file
        /// <summary>
        /// Appends "bin" straight onto the XML name with no dot, so "show.lpe" becomes
        /// "show.lpebin".
        /// </summary>
        internal string PEBinaryFilename {
            get { return PEXmlFilename + "bin"; }
        }
        /// <summary>
        /// Appends to the full sequence name, keeping its extension, so "show.seq" becomes
        /// "show.seq.pe.lid"; WriteIntensityFile creates or overwrites this file.
        /// </summary>
        public string BlobFilename {
            get { return RALLEREXFilename + ".pe.lid"; }
        }

        /// <summary>
        /// SavePEFile moves the previous XML file here before writing a new one, so "show.lpe" is
        /// kept as "show.lpe.bak".
        /// </summary>
        public string PEBackupFilename {
            get { return PEXmlFilename + ".bak"; }
        }

        /// <summary>
        /// Becomes true only when Load gets through both the sequence read and ReadPEFile without
        /// an exception; the constructor sets it false.
        /// </summary>
        public bool IsLoaded{
            get; private set; }

        #endregion

        #region Primary Sequence Data
        /// <summary>
        /// Null until Load creates it, and set back to null by Dispose; most timing, channel and
        /// count members dereference it directly, so they need a prior Load.
        /// </summary>
        protected SESequenceClass RALLEREXSeq;
        private string m_MusicFilename;
        #endregion

        #region Sequence Properties
        public string MusicFilename { get { return m_MusicFilename; } }
        /// <summary>
        /// True only when the sequence names a music file and the path resolved by Load exists on
        /// disk.
        /// </summary>
        public bool HasMusicFile
        {
            get { return RALLEREXSeq.HasMusicFile && File.Exists(m_MusicFilename); }
        }
        /// <summary>
        /// Holds one entry per prop or group of the preview, plus meta channel entries;
        /// UpdatePropLists rebuilds it, ReadPEFile fills the entries from XML, and SavePEFile
        /// writes it back.
        /// </summary>
        public readonly BindingList<SequencePropBase> SeqPropList = new BindingList<SequencePropBase>();
        public int TrackCount { get { return RALLEREXSeq.TrackCount; } }
        public int TimingGridCount { get { return RALLEREXSeq.TimingGridCount; } }
        
        /// <summary>
        /// Stored between 0 and 1 as a fraction; written to and read from the XML "Brightness"
        /// attribute.
        /// </summary>
        private float m_PlaybackBrightness = 1.0f;
        public float PlaybackBrightness
        {
            get { return m_PlaybackBrightness; }
            set
            {
                if (m_PlaybackBrightness == value)
                {
                    return;
                }
                // Values above 1 are stored as 1, so setting 1.5 stores 1.0; lower values are
                // stored unchanged, and any accepted set marks the sequence unsaved.
                m_PlaybackBrightness = Math.Min(1, value);
                UnsavedChanges = true;
            }
        }

        private int m_WaveformHeight = -1;
        public int WaveformHeight { 
            get {return m_WaveformHeight;}
            set
            {
                if(m_WaveformHeight == value)
                {
                    return;
                }
                // Setting the height the first time, from the unassigned -1, does not mark the
                // sequence as unsaved, nor clear changes already pending.
                if (m_WaveformHeight >= 0) UnsavedChanges = true;
                m_WaveformHeight = value;
            }
        }
        /// <summary>
        /// Reports the -1 starting value, which stays until the height is set or read from the XML
        /// "WaveHeight" attribute.
        /// </summary>
        public bool WaveformHeightUnassigned
        {
            get { return (m_WaveformHeight < 0); }
        }

        /// <summary>
        /// Returns the grid object from the loaded sequence; the timing methods below pass
        /// TotalCentiseconds to it on each call.
        /// </summary>
        public ITimingGrid TimingGrid(int idx)
        {
            return RALLEREXSeq.GetTimingGrid(idx);
        }

        /// <summary>
        /// Starts locked, so MoveTimingMark refuses to move marks until this is cleared; ReadPEFile
        /// may replace the default from the "LockTimings" attribute.
        /// </summary>
        private bool m_TimingMarksLocked = true;
        public bool TimingMarksLocked
        {
            get { return m_TimingMarksLocked;}
            set
            {
                if(m_TimingMarksLocked == value)
                {
                    return;
                }
                m_TimingMarksLocked = value;
                UnsavedChanges = true;
            }
        }

        /// <summary>
        /// When true, MoveTimingMark also shifts the events on every pixel editor track that sat on
        /// the moved mark.
        /// </summary>
        private bool m_DragEventsWithTimings = true;
        public bool DragEventsWithTimings
        {
            get { return m_DragEventsWithTimings; }
            set 
            {
                if (m_DragEventsWithTimings == value)
                {
                    return;
                }
                m_DragEventsWithTimings = value;
                UnsavedChanges = true;
            }
        }

        /// <summary>
        /// Marks edits made to the sequence file itself (timing marks and migrated channels);
        /// SavePEFile writes that file only while this is true and clears it afterwards.
        /// </summary>
        public bool UnsavedSEChanges { 
            get { return m_UnsavedSEChanges; }
            set 
            {
                if (m_UnsavedSEChanges == value)
                {
                    return;
                }
                m_UnsavedSEChanges = value;
                // Only a change to true spreads to UnsavedChanges; clearing this flag leaves
                // UnsavedChanges as it is, so SavePEFile clears that one separately.
                if(m_UnsavedSEChanges) 
                {    // moving timing marks counts as unsaved PE changes too
                    UnsavedChanges = true;
                }
            }
        }
        private bool m_UnsavedSEChanges = false;
        #endregion

        /// <summary>
        /// Upper end of the intensity scale, read-only and fixed at 100.
        /// </summary>
        public static int MaxIntensity
        {
            get { return 100; }
        }

        #region Preview
        /// <summary>
        /// Assigning a preview wires it to this sequence: the handler moves from the old preview to
        /// the new one, and the prop lists and vertex buffers are set up for the new one.
        /// </summary>
        public PreviewClass Preview { 
            get { return m_preview; }
                    
            private set { 
                // Detaching first keeps a replaced preview from still calling PreviewPropsChanged
                // on this sequence; Dispose relies on this by assigning null.
                if(m_preview != null)
                {
                    m_preview.PropsChanged -= PreviewPropsChanged;
                }
                m_preview = value; 
                // Prop lists are only rebuilt once the RALLEREX sequence exists, because the rebuild
                // reads meta channels from it.
                if(m_preview != null && RALLEREXSeq != null)
                {
                    UpdatePropLists(true);
 
                    m_preview.vbo.CreateBuffers();
                    m_preview.vbo.TransparencyEnabled = true;
                }
                // Subscribing last means a PropsChanged raised during the rebuild above is not
                // handled by this sequence.
                if (m_preview != null)
                {
                    m_preview.PropsChanged += PreviewPropsChanged;
                }
            }
        }
        private PreviewClass m_preview;
        #endregion

        #region Data Conversion
        /// <summary>
        /// One source per sequence; once cancelled it stays cancelled, and after Dispose its Cancel
        /// and Token members throw ObjectDisposedException.
        /// </summary>
        private readonly CancellationTokenSource tokenSource = new CancellationTokenSource();
        /// <summary>
        /// Signals every holder of CancellationToken at once; there is no reset, so later work
        /// started with this token sees it as already cancelled.
        /// </summary>
        public void CancelCalculations()
        {
            tokenSource.Cancel();
        }
        public CancellationToken CancellationToken
        {
            get { return tokenSource.Token; }
        }

        /// <summary>
        /// Status of conversion from PE data back to SE data.
        /// </summary>
        public IntensityDataStateEnum IntensityDataState
        {
            // The setter raises IntensityDataStateChanged only when the value actually changes, so
            // assigning the current state is silent.
            get { return m_IntensityDataState; }
            set
            {
                if (m_IntensityDataState == value)
                {
                    return;
                }
                m_IntensityDataState = value;
                OnIntensityDataStateChanged(EventArgs.Empty);
            }
        }
        private IntensityDataStateEnum m_IntensityDataState;
        #endregion

        #region Events
        /// <summary>
        /// Raised synchronously on the thread that sets IntensityDataState.
        /// </summary>
        public event EventHandler IntensityDataStateChanged;
        protected virtual void OnIntensityDataStateChanged(EventArgs e)
        {
            if (IntensityDataStateChanged != null)
            {
                IntensityDataStateChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Runs when the assigned preview reports a prop change; passes false so existing entries
        /// are kept and meta channel entries are not re-added, then marks the sequence unsaved.
        /// </summary>
        private void PreviewPropsChanged(object sender, EventArgs e)
        {
            UpdatePropLists(false);
            UnsavedChanges = true;
        }

        /// <summary>
        /// True if associated with a preview file
        /// </summary>
        public bool HasPreview
        {
            // False until a preview is assigned, and again after Dispose.
            get { return Preview != null; }
        }
        /// <summary>
        /// Name of assigned preview. Can be null.
        /// </summary>
        public string PreviewName
        {
            // Returns null rather than throwing when no preview is assigned; ReadPEFile puts this
            // name into its missing-props warning.
            get
            {
                if (!HasPreview)
                {
                    return null;
                }
                return Preview.Name;
            }
        }
        /// <summary>
        /// ID of assigned preview. Can be null.
        /// </summary>
        public string PreviewId
        {
            get
            {
                if (!HasPreview)
                {
                    return null;
                }
                return Preview.id;
            }
        }
        /// <summary>
        /// Views in the assigned preview. Can be null.
        /// </summary>
        public PropViewCollection PropViews
        {
            get
            {
                if (!HasPreview)
                {
                    return null;
                }
                return Preview.propViews;
            }
        }

        #region Timing Events
        /// <summary>
        /// The total length of Le Sequence, in centiseconds.
        /// </summary>
        public int TotalCentiseconds
        {
            // Set by Load from the first track of the sequence; used as the right-hand limit for
            // every timing grid call in this class.
            get; private set;
        }
        /// <summary>
        /// Track duration, in timer ticks
        /// </summary>
        public int TotalTicks
        {
            // Set by Load as TotalCentiseconds divided by EffectBaseClass.TimerCSec, rounded up.
            get;
            private set;
        }

        /// <summary>
        /// Reads the grid's indexer with the sequence length, and the result serves as the number
        /// of marks; StartCentisecond treats any index at or past it as the sequence end.
        /// </summary>
        public int TimingCount(int timelineIdx)
        {
            return RALLEREXSeq.GetTimingGrid(timelineIdx)[TotalCentiseconds];
        }
        /// <summary>
        /// Resolves a time into a mark index plus whether the time sits exactly on a mark's start.
        /// </summary>
        public void FindTimingIndex(int timelineIdx, int csec, out int index, out bool onMark)
        {
            // At or past the end, the index is the mark count and onMark is true, so the sequence
            // end acts as one more mark; with 4 marks and csec equal to TotalCentiseconds the
            // result is 4 and true.
            if(csec >= TotalCentiseconds)
            {
                index = TimingCount(timelineIdx);
                onMark = true;
            }
            else
            {
                // Inside the sequence, the grid returns the mark whose span contains csec.
                index = FindTimingIndex(timelineIdx, csec);
                // onMark is true only for an exact match, so a time one centisecond after a mark's
                // start gives false.
                onMark = StartCentisecond(timelineIdx, index) == csec;
            }
        }
        /// <summary>
        /// Find index of event containing given point
        /// </summary>
        /// <param name="csec"></param>
        public int FindTimingIndex(int timelineIdx, int csec)
        {
            // Returns the containing mark without reporting whether the time is on its start; use
            // the overload with out parameters for that.
            return RALLEREXSeq.GetTimingGrid(timelineIdx).FindTimingIndex(csec, TotalCentiseconds);
        }
        /// <summary>
        /// Returns value of point in centiseconds snapped to the closest mark
        /// </summary>
        /// <param name="csec"></param>
        public int SnapCentisecond(int timelineIdx, int csec)
        {
            // The grid picks the nearest mark by index, and StartCentisecond turns it into a time;
            // an index equal to the mark count yields TotalCentiseconds, so times near the end can
            // snap to the end.
            int startIdx = RALLEREXSeq.GetTimingGrid(timelineIdx).FindClosestTimingIndex(csec, TotalCentiseconds);
            return StartCentisecond(timelineIdx, startIdx);
        }

        /// <summary>
        /// Gives the start of a mark, or TotalCentiseconds for any index at or beyond the mark
        /// count, which lets callers use count as an end marker.
        /// </summary>
        public int StartCentisecond(int timelineIdx, int idx)
        {
            // Compares against the count read from the grid on each call, so the result follows
            // adds and deletes made since.
            if (idx < TimingCount(timelineIdx))
                return RALLEREXSeq.GetTimingGrid(timelineIdx).startCentisecond(idx, TotalCentiseconds);
            return TotalCentiseconds;
        }
        /// <summary>
        /// Unlike StartCentisecond, passes any index straight to the grid without a range check.
        /// </summary>
        public int EndCentisecond(int timelineIdx, int idx)
        {
            return RALLEREXSeq.GetTimingGrid(timelineIdx).endCentisecond(idx, TotalCentiseconds);
        }
        #endregion

        #region File
        /// <summary>
        /// The four checks read the disk on each call; Load uses the first two to refuse loading
        /// before any object is created.
        /// </summary>
        public bool RALLEREXFileExists()
        {
            return File.Exists(RALLEREXFilename);
        }
        public bool PEFileExists()
        {
            return File.Exists(PEXmlFilename);
        }
        public bool PEBackupExists()
        {
            return File.Exists(PEBackupFilename);
        }
        public bool BlobExists()
        {
            return File.Exists(BlobFilename);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only records file names; nothing is read until Load, so RALLEREXSeq and the preview stay
        /// null until then.
        /// </summary>
        public SequenceClass(string RALLEREXSeqFilename)
        {
            RALLEREXFilename = RALLEREXSeqFilename;
            // Example: "C:\shows\show.seq" gives "C:\shows\show.lpe".
            PEXmlFilename = System.IO.Path.ChangeExtension(RALLEREXFilename, PEFileExt);
            IsLoaded = false;
        }
        #endregion

        #region Property functions
        /// <summary>
        /// Returns the sequence property with the given prop ID. Returns null if there is no such prop.
        /// </summary>
        /// <param name="propId"></param>
        /// <returns></returns>
        public SequencePropBase FindSeqpropByPropId(string propId)
        {
            // Compares PropId with string equality and returns the first match in list order; with
            // no match the result is null.
            return SeqPropList.Where(seqprop => seqprop.PropId == propId).FirstOrDefault();
        }
        #endregion

        #region Add/Delete Timings
        /// <summary>
        /// Movement must be performed in this method, so it can be undone.
        /// Timing mark will be snapped to the nearest interval.
        /// </summary>
        /// <param name="timelineIdx"></param>
        /// <param name="markIdx">Which mark to move</param>
        /// <param name="markNewCSec">New position, in centiseconds</param>
        private void MoveTimingMarkWithUndo(int timelineIdx, int markIdx, int markNewCSec)
        {
            // Captures where the mark is now, before dragging, so the pushed operation restores
            // it.
            int originalMarkPosition = StartCentisecond(timelineIdx, markIdx);
            // if undo called, move back
            Push(new UndoRedoOperation<TimingGridStruct>(evt => MoveTimingMarkWithUndo(evt.timelineIdx, evt.markIdx, evt.markCSec)),
                new TimingGridStruct(timelineIdx, markIdx, originalMarkPosition), "TimingMarkMove");
            // Moves the mark with none of MoveTimingMark's checks, so undo can restore positions
            // that MoveTimingMark itself would refuse; events on tracks are not moved here.
            TimingGrid(timelineIdx).DragTiming(markIdx, markNewCSec, TotalCentiseconds);
            UnsavedSEChanges = true;
        }
        /// <summary>
        /// Carries the arguments an undo or redo operation replays: grid index, mark index and a
        /// time in centiseconds; the add and delete operations put 0 in markIdx and rely on the
        /// time alone.
        /// </summary>
        private struct TimingGridStruct
        {
            public readonly int timelineIdx;
            public readonly int markIdx;
            public readonly int markCSec;
            public TimingGridStruct(int timelineIdx, int markIdx, int markCSec)
            {
                this.timelineIdx = timelineIdx;
                this.markIdx = markIdx;
                this.markCSec = markCSec;
            }
        }
        /// <summary>
        /// Timing mark will be snapped to the nearest interval.
        /// </summary>
        /// <param name="timelineIdx"></param>
        /// <param name="markIdx"></param>
        /// <param name="markNewCSec"></param>
        public bool MoveTimingMark(int timelineIdx, int markIdx, int markNewCSec)
        {
            // Refuses when marks are locked, for the first mark (index 0 and below), and for any
            // target outside the open range from 0 to the sequence length, so the first mark and
            // the end stay in place.
            if( TimingMarksLocked ||
                markIdx <= 0 || 
                markNewCSec <= 0 || 
                markNewCSec >= TotalCentiseconds)
            {
                return false;
            }
            // Fixed grids, and grids that report they can't drag, keep their marks where they are.
            ITimingGrid timingGrid = RALLEREXSeq.GetTimingGrid(timelineIdx);
            if (timingGrid.IsFixed || !timingGrid.CanDragTiming)
            { // fixed grids can't be moved
                return false;
            }
                
            // don't allow making timing mark 0 milliseconds long
            int markEnd = EndCentisecond(timelineIdx, markIdx);
            // The new position must lie strictly between the start of the previous mark and the
            // end of this one, so no mark becomes zero length or crosses a neighbour.
            int prevMarkStart = markIdx > 0 ? StartCentisecond(timelineIdx, markIdx - 1) : 1;
            // Example: with marks starting at 100, 200 and 300, moving mark 1 (200 to 300) accepts
            // targets 101 to 299; 100 or 300 would make a zero-length mark and is refused.
            if( prevMarkStart >= markNewCSec || markNewCSec >= markEnd)
            {
                return false;
            }

            // Read before the drag, because the drag changes what StartCentisecond returns and
            // both the undo record and the event move need the old time.
            int origMarkPosition = StartCentisecond(timelineIdx, markIdx);
            // drag timing mark
            TimingGrid(timelineIdx).DragTiming(markIdx, markNewCSec, TotalCentiseconds);
            // Moving a mark edits the sequence file, so this also sets UnsavedChanges through the
            // setter.
            UnsavedSEChanges = true;
            

            // The undo record and any event moves are made inside one transaction scope from the
            // undo manager.
            using (StartTransaction(""))
            {
                // if undo called, move back
                Push(new UndoRedoOperation<TimingGridStruct>(
                                evt => MoveTimingMarkWithUndo(evt.timelineIdx, evt.markIdx, evt.markCSec)),
                                new TimingGridStruct(timelineIdx, markIdx, origMarkPosition), "TimingMarkMove");

                // Only pixel editor entries are visited; entries built for the sequence file
                // itself keep their events in place.
                if (DragEventsWithTimings)
                {
                    foreach (SequencePropBase seqprop in this.SeqPropList)
                    {
                        SequencePropPE seqpropPE = seqprop as SequencePropPE;
                        if (seqpropPE == null)
                        {
                            continue;
                        }
                        for (int trackIdx = 0; trackIdx < seqpropPE.EventTrackCount; trackIdx++)
                        {
                            // Each track shifts events that were tied to the old mark time to the
                            // new one, on every event track of the prop.
                            seqpropPE.GetEventTrackPE(trackIdx).MoveEventsWithTimingMark(origMarkPosition, markNewCSec);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reports the grid's own permission; AddTimingMark itself does not consult it.
        /// </summary>
        public bool CanInsertTiming(int timelineIdx)
        {
            return this.TimingGrid(timelineIdx).CanInsertTiming;
        }
        /// <summary>
        /// Timing mark will be inserted at the nearest interval.
        /// </summary>
        /// <param name="timelineIdx"></param>
        /// <param name="markNewCSec"></param>
        public bool AddTimingMark(int timelineIdx, int markNewCSec)
        {
            // Looks up the mark nearest the requested time to check spacing before inserting.
            int nearestIndex = TimingGrid(timelineIdx).FindClosestTimingIndex(markNewCSec, TotalCentiseconds);
            // A new mark must be at least 10 centiseconds from the nearest existing one: with a
            // mark at 500, a request for 505 is refused and 510 is accepted.
            int nearestMark = StartCentisecond(timelineIdx, nearestIndex);
            // can't insert a mark it the same place as an existing timing mark
            if (Math.Abs(markNewCSec - nearestMark) < 10)
            {
                return false;
            }
            // if undo called, delete timing mark we just added
            Push(new UndoRedoOperation<TimingGridStruct>(
                                evt => DeleteTimingMark(evt.timelineIdx, evt.markCSec)),
                                new TimingGridStruct(timelineIdx, 0, markNewCSec), "AddTimingMark");
            // The undo record is pushed before the insert, and its operation removes the mark
            // nearest the same time through DeleteTimingMark.
            TimingGrid(timelineIdx).AddTiming(markNewCSec, 0, TotalCentiseconds);
            UnsavedSEChanges = true;
            return true;
        }

        public bool CanDeleteTiming(int timelineIdx)
        {
            return this.TimingGrid(timelineIdx).CanDeleteTiming;
        }
        /// <summary>
        /// Deletes the mark nearest csec rather than requiring an exact hit; returns false only
        /// when the grid gives a negative index.
        /// </summary>
        public bool DeleteTimingMark(int timelineIdx, int csec)
        {
            // Same nearest-mark lookup that AddTimingMark uses, so an undo of an add at a given
            // time finds the mark that was added there.
            int markIdx = TimingGrid(timelineIdx).FindClosestTimingIndex(csec, TotalCentiseconds);
            // The undo record stores the csec passed in, and its operation re-adds a mark there
            // through AddTimingMark, subject to that method's 10-centisecond spacing check.
            if (markIdx >= 0)
            {
                // if undo called, add the timing mark we just deleted
                Push(new UndoRedoOperation<TimingGridStruct>(
                                evt => AddTimingMark(evt.timelineIdx, evt.markCSec)),
                                new TimingGridStruct(timelineIdx, 0, csec), "DeleteTimingMark");
                // Removes by index; the grid decides how the neighbouring spans absorb the freed
                // time.
                TimingGrid(timelineIdx).DeleteTimingAtIndex(markIdx, TotalCentiseconds);
                UnsavedSEChanges = true;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Reconciles SeqPropList with the preview's current props and groups in four steps: remap
        /// entries to new objects by name (new preview only), drop entries whose object or
        /// sequencing method no longer matches, add entries for unused props, then rebuild each
        /// entry's parent groups.
        /// </summary>
        private void UpdatePropLists(bool newPreview)
        {
            // Locks on the sequence itself; TracksNeedingRecalc takes the same lock, so it never
            // walks the list halfway through a rebuild.
            lock (this)
            {
                List<IPropOrGroup> activeProps = new List<IPropOrGroup>();
                // Props and groups are gathered into one list so the removal and addition steps
                // treat both alike.
                activeProps.AddRange(Preview.props.ObjecList());
                activeProps.AddRange(this.Preview.propGroups.ObjecList());

                // first, update prop list references to use latest revision of the actual prop classes
                if (newPreview)
                {
                    // Copied into a separate list so the loop below can update entries while
                    // SeqPropList is not being enumerated.
                    List<SequencePropPE> oldProps = (from p in SeqPropList where p is SequencePropPE select (SequencePropPE)p).ToList();
                    foreach (SequencePropPE prop in oldProps)
                    {
                        if (prop.PropOrGroup is PropClass)
                        {
                            PropClass oldProp = (PropClass)prop.PropOrGroup;
                            // find new PropClass that matches the name of the old prop
                            PropClass newProp = this.Preview.props.FindByName(oldProp.Name);
                            if (newProp != null)
                            {
                                // Rebinding by name lets saved data survive a preview swap; an
                                // entry whose name has no match keeps its old object and is then
                                // dropped by the removal step.
                                prop.UpdatePropOrGroup(newProp);
                            }
                        }
                        else if (prop.PropOrGroup is PropGroup)
                        {
                            PropGroup oldProp = (PropGroup)prop.PropOrGroup;
                            // find new PropGroup that matches the name of the old group
                            PropGroup newProp = this.Preview.propGroups.FindByName(oldProp.Name);
                            if (newProp != null)
                            {
                                prop.UpdatePropOrGroup(newProp);
                            }
                        }
                    }
                }

                // next, remove props that WERE used, but no longer ARE
                List<SequencePropBase> oldList = new List<SequencePropBase>();
                // Matches by reference to the preview's current objects, so a prop that was
                // replaced by a new object with the same name counts as gone unless the remap
                // above rebound it.
                foreach (SequencePropBase sequenceProp in SeqPropList)
                {
                    // PropOrGroup should only be empty for RALLEREX props in v0.9 PE seqs
                    // they should all be upgraded to actual PropClasses/PropGroups by now
                    if (newPreview == false && sequenceProp.PropOrGroup == null)
                    {
                        continue;
                    }
                    // On a new preview, entries with no PropOrGroup fail this lookup and are
                    // removed, and the meta channel loop below re-adds one entry per meta channel;
                    // on a props change they are skipped and kept.
                    IPropOrGroup foundProp = activeProps.Find(p => p == sequenceProp.PropOrGroup);
                    // A changed SequenceMethod also drops the entry, so switching a prop between
                    // Traditional and PixelEditor replaces its entry with the other kind below.
                    if ((foundProp == null) || (foundProp.SequenceMethod != sequenceProp.SequenceMethod))
                    {
                        oldList.Add(sequenceProp);
                    }
                }
                // Removal runs after the scan because changing a BindingList while enumerating it
                // throws.
                foreach (SequencePropBase removeProp in oldList)
                {
                    SeqPropList.Remove(removeProp);
                }

                // find RALLEREX props that weren't used, but now are
                List<IPropOrGroup> usedProps = (from p in SeqPropList select p.PropOrGroup).ToList();
                // usedProps is taken after removals, so props whose entries were just dropped
                // count as unused and get a fresh entry of the right type.
                foreach (IPropOrGroup prop in activeProps)
                {
                    if (!usedProps.Contains(prop))
                    {
                        // Props with any other SequenceMethod get no entry.
                        switch (prop.SequenceMethod)
                        {
                            case PropSequenceMethod.Traditional:
                                SeqPropList.Add(new SequencePropSE(prop, this));
                                break;
                            case PropSequenceMethod.PixelEditor:
                                SeqPropList.Add(new SequencePropPE(prop, this));
                                break;
                        }
                    }
                }
                if (newPreview)
                {
                    // also need to check for meta channels
                    for (int idx = 0; idx < RALLEREXSeq.MetaChannelCount; idx++)
                    {
                        // Runs only with a new preview, so a props-changed rebuild does not add a
                        // second set of meta channel entries.
                        SeqPropList.Add(new SequencePropSE(this, RALLEREXSeq.GetMetaChannel(idx)));
                    }
                }

                // update clickable prop groups
                foreach (SequencePropBase sequenceProp in this.SeqPropList)
                {
                    // Each entry is locked while its parent list is rebuilt, so readers holding
                    // the entry's lock never see it empty halfway.
                    lock (sequenceProp)
                    {
                        // Parent links are rebuilt from scratch on every update; entries that are
                        // not for a PropClass end up with none.
                        sequenceProp.ParentGroups.Clear();

                        PropClass prop = sequenceProp.PropOrGroup as PropClass;
                        if (prop == null)
                        {
                            continue;
                        }
                        foreach (PropGroup pg in this.Preview.GetParentGroups(prop))
                        {
                            // A group with no entry in the list is skipped, so only groups that
                            // are sequenced show up as parents.
                            SequencePropBase parentSequenceProp = FindSeqpropByPropId(pg.id);
                            if (parentSequenceProp == null)
                            {
                                continue;
                            }
                            // Stores the parent entry with the prop's channel offset inside that
                            // group, as the group computes it.
                            sequenceProp.ParentGroups.Add(new SequencePropOffset(parentSequenceProp, pg.ChannelOffset(prop)));
                        }
                    }
                }
            }
            // Raised after the lock is released, so handlers may call back into this sequence
            // without waiting on it.
            OnPropListUpdated(EventArgs.Empty);
        }
        /// <summary>
        /// Raised by UpdatePropLists after each rebuild, whether or not any entry changed.
        /// </summary>
        public event EventHandler PropListUpdated;
        protected virtual void OnPropListUpdated(EventArgs e)
        {
            if (PropListUpdated != null)
            {
                PropListUpdated(this, e);
            }
        }


        #region XML
        public event EventHandler UnsavedStatusChanged;
        protected virtual void OnUnsavedStatusChanged(EventArgs e)
        {
            if (UnsavedStatusChanged != null)
            {
                UnsavedStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Raises UnsavedStatusChanged only on a real change; SavePEFile clears it last, after both
        /// files are written.
        /// </summary>
        public bool UnsavedChanges {
            get { return m_UnsavedChanges; }
            set
            {
                if(m_UnsavedChanges == value)
                {
                    return;
                }
                m_UnsavedChanges = value;
                OnUnsavedStatusChanged(EventArgs.Empty);
            }
        }
        protected bool m_UnsavedChanges = false;
        private string m_FileVersion; 
        #endregion

        #region UndoManager

        /// <summary>
        /// Any change to the undo or redo stack counts as an unsaved change, before the base class
        /// raises its own notice.
        /// </summary>
        protected override void FireUndoStackStatusChanged()
        {
            UnsavedChanges = true;
            base.FireUndoStackStatusChanged();
        }
        /// <summary>
        /// Same rule for the redo stack, so undoing back to the saved state still leaves the
        /// sequence marked unsaved.
        /// </summary>
        protected override void FireRedoStackStatusChanged()
        {
            UnsavedChanges = true;
            base.FireRedoStackStatusChanged();
        }

        #endregion

        #region Preview
        /// <summary>
        /// Looks the preview up by name in the shared list and throws if none matches; otherwise
        /// assigns it, which rebuilds the prop lists, and marks the sequence unsaved.
        /// </summary>
        public void SetPreview(string newPreviewName)
        {
            // Lookup is by name here, while ReadPEFile looks previews up by id.
            PreviewClass newPreview = SharedObjects.previews.FindByName(newPreviewName);
            if (newPreview == null)
            {
                throw new Exception("ChangePreview: no ID for preview '" + newPreviewName + "'");
            }
            // Goes through the Preview setter, so prop lists and buffers are rebuilt before the
            // sequence is marked unsaved.
            Preview = newPreview;
            UnsavedChanges = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Lookup is by the ten-character string built by Channel2String; the result can be null
        /// when the sequence has no such channel.
        /// </summary>
        public BelmeVan.IChannel FindSEChannel(string channelString)
        {
            return RALLEREXSeq.FindPhysicalChannel(channelString);
        }
        public BelmeVan.IChannel FindSEChannel(ChannelStruct ch)
        {
            return RALLEREXSeq.FindPhysicalChannel(Channel2String(ch));
        }

        /// <summary>
        /// Removes all effects on the channel, and makes channel not "migrated"
        /// </summary>
        /// <returns></returns>
        public int ClearMigratedChannel(ChannelStruct channel)
        {
            // Returns the number of channels cleared, 1 or 0, so callers can add up results over
            // many channels.
            BelmeVan.IChannel seChannel = FindSEChannel(channel);
            if (seChannel != null)
            {
                RALLEREXSeq.ClearMigratedChannel(seChannel);
                UnsavedSEChanges = true;
                // Clearing a channel edits the sequence file, so it sets UnsavedSEChanges and
                // later SavePEFile rewrites that file.
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// collection of helpful conversion utilities
        /// </summary>
        public static string Channel2String(int devtype, int netnum, int unitnum, int circuit)
        {
            // One digit of device type then three zero-padded digits each for network, unit and
            // circuit: devtype 1, netnum 2, unitnum 3, circuit 45 give "1002003045". Values above
            // 999 widen a field and break the fixed layout.
            return devtype.ToString() + netnum.ToString("000") + unitnum.ToString("000") + circuit.ToString("000");
        }
        public static string Channel2String(ChannelStruct ch)
        {
            return Channel2String((int)ch.devtype, ch.netnum, ch.unitnum, ch.circuit);
        }

        /// <summary>
        /// Reverses Channel2String's fixed layout into a label for display; the input must be at
        /// least ten characters in that layout, or Substring and Convert throw.
        /// </summary>
        public static string ChannelString2UserString(string channelString)
        {
            // Character 0 is the device type, characters 1-3 the network, 4-6 the unit and 7-9 the
            // circuit.
            RALLEREXDeviceType devtype = (RALLEREXDeviceType)Convert.ToInt32(channelString.Substring(0, 1));
            int netnum = Convert.ToInt32(channelString.Substring(1, 3));
            int unitnum = Convert.ToInt32(channelString.Substring(4, 3));
            int circuit = Convert.ToInt32(channelString.Substring(7, 3));

            string dt = devtype.ToString();
            // For "1002003045" of RALLEREX type the label reads "n2 u3 c45" after the type name;
            // DMX shows the network as its universe and drops the unit; other types show the raw
            // digits after the type.
            switch (devtype)
            {
                case RALLEREXDeviceType.RALLEREX:
                    return dt + " n" + netnum + " u" + unitnum + " c" + circuit;
                case RALLEREXDeviceType.DMX:
                    return dt + " u" + netnum + " c" + circuit;
                default:
                    return dt + " " + channelString.Substring(1);
            }
        }

        /// <summary>
        /// One run of consecutive circuits on the same device type, network and unit, as written
        /// into the intensity file's header.
        /// </summary>
        private class rangeClass
        {
            public readonly int devtype, netnum;
            public readonly byte unitnum;
            public readonly short circuitStart, circuitCount;

            public rangeClass(int newDevType, int newNetNum, byte newUnitNum, short newCircuitStart, short newCircuitEnd)
            {
                devtype = newDevType;
                netnum = newNetNum;
                unitnum = newUnitNum;
                circuitStart = newCircuitStart;
                // Stores a count, not an end: circuits 10 to 14 give 5.
                circuitCount = (short)(newCircuitEnd - newCircuitStart + 1);
            }
        }

        /// <summary>
        /// Counts the prop's channels that exist in the sequence and totals the effect events on
        /// them; both outputs start at 0, so a prop with no nodes reports 0 and 0.
        /// </summary>
        public void GetSEMatchingCount(PropClass prop, out int matchCount, out int eventCount)
        {
            matchCount = 0;
            eventCount = 0;
            // Walks nodes in list order and channels by index within each node, the same order
            // GetSEMismatches uses.
            foreach (PropNodeClass node in prop.NodeList)
            {
                for (int channelIdx = 0; channelIdx < node.ChannelCount; channelIdx++)
                {
                    BelmeVan.IChannel seChannel = FindSEChannel(node.Channels[channelIdx]);
                    if (seChannel != null)
                    {
                        matchCount++;
                        eventCount += seChannel.EffectEventCount;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the channels of a prop that the sequence lacks, as their ToString text; an empty
        /// list means every channel matched.
        /// </summary>
        public List<string> GetSEMismatches(PropClass prop)
        {
            List<string> misMatches = new List<string>();
            foreach (PropNodeClass node in prop.NodeList)
            {
                for (int channelIdx = 0; channelIdx < node.ChannelCount; channelIdx++)
                {
                    BelmeVan.IChannel seChannel = FindSEChannel(node.Channels[channelIdx]);
                    if (seChannel == null)
                    {
                        misMatches.Add(node.Channels[channelIdx].ToString());
                    }
                }
            }
            return misMatches;
        }
        #endregion

        #region Saving and Loading
        /// <summary>
        /// Reads RALLEREX file, then PE XML file
        /// </summary>
        /// <returns>Warning message, or An empty string if there are no issues. </returns>
        public string Load()
        {
            // The two file checks return a message instead of throwing, and leave RALLEREXSeq and
            // IsLoaded untouched.
            if(!RALLEREXFileExists())
            {
                return ("Cannot find RALLEREX file: " + RALLEREXFilename);
            }
            if(!PEFileExists())
            {
                return ("Cannot find Pixel Editor file: " + PEXmlFilename);
            }

            string returnMessage = String.Empty;
            // A new sequence object is created on each Load, replacing any earlier one.
            RALLEREXSeq = new SESequenceClass();
            try
            {
                // also loads all tracks. no need to call again for that.
                returnMessage += RALLEREXSeq.Load(RALLEREXFilename);

                // Track 0 sets the length for the whole sequence; every timing method uses this
                // value as the end.
                TotalCentiseconds = RALLEREXSeq.GetTrack(0).TotalCentiseconds;
                // Rounds up so a partial last tick is kept: with a tick of 5 centiseconds, 1001
                // centiseconds give (1001 + 4) / 5 = 201 ticks.
                TotalTicks = (TotalCentiseconds + EffectBaseClass.TimerCSec - 1) / EffectBaseClass.TimerCSec;

                // The music path is resolved against the program's path settings first, then
                // against the sequence's own folder.
                if (RALLEREXSeq.HasMusicFile)
                {
                    // Stored even when the file is missing, so HasMusicFile checks the disk again
                    // on each read.
                    m_MusicFilename = RALLEREXPath.ResolveFilePath(RALLEREXSeq.MusicFilename, enumRALLEREXPathID.CurrentRALLEREX);
                    if (!File.Exists(m_MusicFilename))
                    {   // music file not in the default location
                        // try sharing a directory with the sequence file
                        string sharedFile = Path.Combine(Path.GetDirectoryName(RALLEREXFilename), Path.GetFileName(m_MusicFilename));
                        // Only the file name is kept from the resolved path and joined with the
                        // sequence folder; if neither place has the file, a warning is added and
                        // loading continues.
                        if (File.Exists(sharedFile))
                        {
                            m_MusicFilename = sharedFile;
                        }
                        else
                        {
                            returnMessage += Environment.NewLine + "Unable to locate media file: " + RALLEREXSeq.MusicFilename;
                        }
                    }
                }
                // Runs after RALLEREXSeq is set, which the Preview setter needs before it will
                // rebuild the prop lists for the preview read from the XML.
                string peMessage = ReadPEFile();
                if(!String.IsNullOrEmpty(peMessage))
                {
                    returnMessage += Environment.NewLine + Environment.NewLine + peMessage;
                }
                // Reached only when nothing above threw; a missing media file or prop warnings
                // still count as loaded.
                IsLoaded = true;
            }
            catch(Exception e)
            {
                // Any exception is turned into text with its details and returned; it is not
                // rethrown, so callers must check IsLoaded.
                returnMessage += Environment.NewLine + "Unable to load file: " + RALLEREXFilename + Environment.NewLine + e.ToString();
            }
            // Empty when all went well; otherwise warnings and errors joined by new lines.
            return returnMessage;
        }

        /// <summary>
        /// Writes PE XML file
        /// Also saves Rallerex file if UnsavedSEChanges is true
        /// </summary>
        public void SavePEFile()
        {
            // Clears the old backup first, because File.Move throws when the target already
            // exists.
            if (File.Exists(PEBackupFilename))
            {
                File.Delete(PEBackupFilename);
            }
            // The current XML becomes the backup, so one earlier version is kept next to the new
            // file.
            if (PEFileExists())
            {
                File.Move(PEXmlFilename, PEBackupFilename);
            }
            // Indentation only; values are formatted with the current culture, the same culture
            // ReadPEFile converts them back with.
            var settings = new XmlWriterSettings();
            settings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create(PEXmlFilename, settings))
            {
                writer.WriteStartDocument();

                // The four attributes here are read back by the "PixelEditorSequence" case in
                // ReadPEFile; a missing one leaves that setting at its default on load.
                writer.WriteStartElement("PixelEditorSequence");
                writer.WriteAttributeString("version", PEFileVer);
                // it's nice to save other attributes to auto-set up the program for the next time you open this file
                writer.WriteAttributeString("Brightness", m_PlaybackBrightness.ToString());
                writer.WriteAttributeString("WaveHeight", m_WaveformHeight.ToString());
                writer.WriteAttributeString("LockTimings", m_TimingMarksLocked.ToString());
                writer.WriteAttributeString("DragEventsWithTimings", m_DragEventsWithTimings.ToString());

                // The preview is written before the prop entries; ReadPEFile needs that order
                // because it only matches prop entries after the preview has built SeqPropList.
                SharedObjects.previews.WriteXmlObject(writer, Preview);

                writer.WriteStartElement("SequenceProps");
                // Entries are written in list order under one "SequenceProps" element.
                foreach(SequencePropBase seqprop in SeqPropList)
                {
                    // Pixel editor entries are always written; other entries only when shown in
                    // the grid, so hidden sequence-file props get no XML.
                    if ( (seqprop is SequencePropPE) ||
                        seqprop.ShowInGrid)
                    {
                        seqprop.WriteXml(writer);
                    }
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            
            // The RALLEREX file is written after the PE file, and only when timing or channel edits
            // happened.
            if(UnsavedSEChanges)
            {
                // Written after the XML, and only when timing or channel edits are pending;
                // UnsavedSEChanges is cleared only after this save returns.
                RALLEREXSeq.Save(RALLEREXFilename);
                UnsavedSEChanges = false;
            }
            // Cleared last, so a failure in either write leaves the sequence marked unsaved.
            UnsavedChanges = false;
        }
        /// <summary>
        /// Writes a copy of the loaded sequence next to the original, named with the local date and
        /// time inserted before the extension, and returns that path; pending flags are not
        /// changed.
        /// </summary>
        public string SaveSEBackup()
        {
            // Folder and name without extension are joined so the timestamp can be inserted before
            // the extension.
            string justPath = Path.Combine(
                                        Path.GetDirectoryName(RALLEREXFilename),
                                        Path.GetFileNameWithoutExtension(RALLEREXFilename));
            // Gives a dash, an eight-digit date, a dash and a six-digit time, so two backups in
            // the same second share a name.
            string timestamp = DateTime.Now.ToString("-yyyyMMdd-HHmmss");
            // Example: "show.seq" becomes "show" plus the timestamp plus ".seq".
            string backupFilename = justPath + timestamp + Path.GetExtension(RALLEREXFilename);
            RALLEREXSeq.Save(backupFilename);
            return backupFilename;
        }

        /// <summary>
        /// After a sequence has been loaded, this method finds the .lpe file, parses it, and loads all corresponding properties
        /// </summary>
        /// <returns>Warning string or Empty String</returns>
        private string ReadPEFile()
        {
            // Names of saved prop entries that found no match; reported at the end and dropped at
            // the next save.
            List<string> missingPropNames = new List<string>();
            List<string> returnMessages = new List<string>();
            
            // Clears the flag that loading set, so only later edits count as unsaved RALLEREX changes.
            UnsavedSEChanges = false;

            // Lookup tables built once the preview has set up SeqPropList: ids must be unique,
            // while for names the first entry wins.
            Dictionary<string, SequencePropBase> IdProps = new Dictionary<string, SequencePropBase>();
            Dictionary<string, SequencePropBase> NameProps = new Dictionary<string, SequencePropBase>();

            // Reads the XML as a forward-only stream, so each element is handled as soon as it is
            // reached.
            using (XmlReader reader = XmlReader.Create(PEXmlFilename))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        switch (reader.Name)
                        {
                            // Sets the backing fields directly rather than the properties, so
                            // restoring settings does not mark the sequence unsaved.
                            case "PixelEditorSequence":
                                m_FileVersion = reader.GetAttribute("version");
                                // Each attribute is optional; when it is missing or empty the
                                // current value stays.
                                string br = reader.GetAttribute("Brightness");
                                if(!String.IsNullOrEmpty(br))
                                {
                                    // The same cap as the PlaybackBrightness setter, so a stored
                                    // value above 1 loads as 1.
                                    m_PlaybackBrightness = Math.Min(1, Convert.ToSingle(br));
                                }
                                string wh = reader.GetAttribute("WaveHeight");
                                if (!String.IsNullOrEmpty(wh))
                                {
                                    m_WaveformHeight = Convert.ToInt32(wh);
                                }
                                string lt = reader.GetAttribute("LockTimings");
                                if (!String.IsNullOrEmpty(lt))
                                {
                                    m_TimingMarksLocked = Convert.ToBoolean(lt);
                                }
                                string datw = reader.GetAttribute("DragEventsWithTimings");
                                if (!String.IsNullOrEmpty(datw))
                                {
                                    m_DragEventsWithTimings = Convert.ToBoolean(datw);
                                }
                                break;
                            // Looks the saved preview up by id in the shared list; if found,
                            // assigning it rebuilds SeqPropList.
                            case ("PreviewClass"):
                                {
                                    string previewId = reader.GetAttribute("id");
                                    Preview = SharedObjects.previews.FindById(previewId);
                                    // When the id is unknown, the preview is rebuilt from this
                                    // element's XML and added under a name saying it was imported
                                    // from this file.
                                    if(Preview == null)
                                    {
                                        string msg = "Imported from " + ShortFilename + " on " + DateTime.Now.ToShortDateString();
                                        using (XmlReader subTree = reader.ReadSubtree())
                                        {
                                            // ReadSubtree confines the read to the preview
                                            // element, and disposing it moves the outer reader to
                                            // that element's end.
                                            PreviewClass newPreview = SharedObjects.previews.ReturnNewXmlObject(subTree);
                                            // Init runs before the name is set and before the
                                            // preview is assigned, so the Preview setter sees a
                                            // ready object.
                                            newPreview.Init();
                                            newPreview.Name = msg;

                                            Preview = newPreview;
                                            returnMessages.Add("Warning: the preview for this sequence was " +
                                                "not found in your list of previews, " +
                                                "but has been added as \"" + msg +
                                                "\" using data in the sequence file.");
                                        }
                                    }
                                    // Built from whatever SeqPropList holds at this point, so only
                                    // entries created for the preview above can match saved data.
                                    foreach (SequencePropBase pc in SeqPropList)
                                    {
                                        string _id = pc.PropId;
                                        if (!String.IsNullOrEmpty(_id))
                                        {
                                            // Dictionary.Add throws on a repeated id, which Load
                                            // catches and reports as a load failure.
                                            IdProps.Add(_id, pc);
                                        }
                                        string name = pc.PropName;
                                        // A repeated name is skipped, so name lookups go to the
                                        // first entry with that name.
                                        if(!String.IsNullOrEmpty(name) && !NameProps.ContainsKey(name))
                                        {
                                            NameProps.Add(name, pc);
                                        }
                                    }
                                }
                                break;
                            // Each saved entry is matched by id first, then by name, and hands its
                            // subtree to the matched entry.
                            case ("SeqProp"):
                                {   // these are all RALLEREX props in v0.9 and prior files, and can be pixelEffect, audio files, or RALLEREX effects
                                    string seqId = reader.GetAttribute("id");
                                    string seqName = reader.GetAttribute("name");
                                    SequencePropBase seqProp;
                                    // Name is the fallback when ids differ, for example when the
                                    // preview was re-created and its props got new ids.
                                    if (IdProps.TryGetValue(seqId, out seqProp) || NameProps.TryGetValue(seqName, out seqProp))
                                    {
                                        using(XmlReader subTree = reader.ReadSubtree())
                                        {
                                            seqProp.ReadXml(subTree);
                                        }
                                    }
                                    else
                                    {
                                        // Unmatched entries are only counted; their data is
                                        // skipped, not kept.
                                        missingPropNames.Add(seqName);
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Without a preview SeqPropList is never built, so every saved entry is counted
            // missing; only this warning is shown in that case.
            if (!HasPreview)
            {
                returnMessages.Add("Warning: no preview has been assigned to this sequence" +
                    "\nPlease select Sequence > Assign Preview from the menu to assign a preview.");
            }
            else if (missingPropNames.Count > 0)
            {
                // The warning names every unmatched prop and the preview they were expected in.
                returnMessages.Add("Warning: these props are in the sequence file but are not in the preview \"" + PreviewName + "\". The next time you save the sequence, data for these props will be removed: " + String.Join(", ", missingPropNames));
                // Marks the sequence unsaved so the loss is saved unless the user closes without
                // saving.
                UnsavedChanges = true;
            }
            if (returnMessages.Count > 0)
            {
                return String.Join(Environment.NewLine, returnMessages);
            }
            return String.Empty;
        }
        #endregion

        #region Intensity 'blob' file
        /// <summary>
        /// Creates or overwrites the intensity file: a header, then for each pixel editor prop its
        /// name and circuit ranges, then one byte per channel per tick.
        /// </summary>
        public void WriteIntensityFile()
        {
            // Names are written as UTF-16 bytes by the explicit GetBytes below; ints are four
            // bytes, little-endian.
            using (BinaryWriter writer = new BinaryWriter(File.Open(BlobFilename, FileMode.Create), Encoding.Unicode))
            {
                List<SeqPropIndex> circuitsLNI = new List<SeqPropIndex>();
                List<SeqPropIndex> circuitsInOut = new List<SeqPropIndex>();
                List<rangeClass> ranges = new List<rangeClass>();

                // Only pixel editor entries for single props are written; groups and sequence-file
                // entries are left out.
                List<SequencePropPE> seqProps = (from p in this.SeqPropList where (p is SequencePropPE) && (p.PropOrGroup is PropClass) select (SequencePropPE)p).ToList();

                // Header order: version, tick length in centiseconds, tick count, prop count, each
                // a four-byte int.
                writer.Write(BlobFileVersion);
                writer.Write(EffectBaseClass.TimerCSec);  // added in v1; this is the centisecond length of a single tick; previously was fixed at 5
                writer.Write(TotalTicks);

                // The count lets a reader loop over the props that follow.
                writer.Write(seqProps.Count);
                for (int trackIdx = 0; trackIdx < seqProps.Count; trackIdx++)
                {
                    // Byte count first, then the bytes, so a reader knows how much to take for the
                    // name.
                    byte[] arrayName = Encoding.Unicode.GetBytes(seqProps[trackIdx].PropName);
                    writer.Write(arrayName.Length);             // once again, is it really necessary to include this 
                    writer.Write(arrayName);                    // just so the software can double-check that the track order
                                                                // written is the same as the track order reconstructed?

                    circuitsLNI.Clear();
                    // Each prop's channels are listed, sorted and grouped into ranges, and the
                    // sorted list is appended to the overall output order.
                    PropClass prop = seqProps[trackIdx].PropOrGroup as PropClass;
                    if (prop != null)
                    {
                        // propChannelIdx counts channels across all nodes of the prop, so it is the
                        // channel's position within the prop, not within the node.
                        int propChannelIdx = 0;
                        // Every node's channels are listed, with both the prop-wide index for
                        // intensity lookup and the node-local index for the channel address.
                        foreach (PropNodeClass node in prop.NodeList)
                        {
                            for (int channelidx = 0; channelidx < node.ChannelCount; channelidx++)
                            {
                                circuitsLNI.Add(new SeqPropIndex(seqProps[trackIdx], propChannelIdx, node, channelidx));
                                propChannelIdx++;
                            }
                        }

                        // Sorting by address puts consecutive circuits next to each other; the
                        // intensity bytes later follow this sorted order, not node order.
                        circuitsLNI.Sort();
                        ranges.Clear();
                        int rangeStart = 0;
                        // The loop runs one past the end so the last open range is closed; an
                        // empty prop writes zero ranges.
                        for (int i = 1; i <= circuitsLNI.Count; i++)
                        {
                            // A range ends at the last element or where the next circuit is not
                            // exactly one higher on the same device, network and unit: circuits 1,
                            // 2, 3, 7, 8 give ranges starting at 1 (3 circuits) and at 7 (2
                            // circuits).
                            if ((i == circuitsLNI.Count) || (!circuitsLNI[i].Follows(circuitsLNI[i - 1])))
                            {
                                // Each range takes its address from its first element and its end
                                // from the element before the break.
                                ranges.Add(new rangeClass((int)circuitsLNI[rangeStart].devtype, circuitsLNI[rangeStart].netnum, circuitsLNI[rangeStart].unitnum, circuitsLNI[rangeStart].circuit, circuitsLNI[i - 1].circuit));
                                rangeStart = i;
                            }
                        }

                        // Per range: device type and network as ints, unit as one byte, start
                        // circuit and count as two-byte shorts.
                        writer.Write(ranges.Count);
                        for (int i = 0; i < ranges.Count; i++)
                        {
                            writer.Write(ranges[i].devtype);
                            writer.Write(ranges[i].netnum);
                            writer.Write(ranges[i].unitnum);
                            writer.Write(ranges[i].circuitStart);
                            writer.Write(ranges[i].circuitCount);
                        }

                        // Appended in the same sorted order as the ranges, so the body lines up
                        // with the header: the ranges list addresses in the order the bytes
                        // appear.
                        circuitsInOut.AddRange(circuitsLNI);
                    }
                }

                // Tick-major body: all channels for tick 0, then tick 1 and so on, giving
                // TotalTicks times the channel count bytes in total.
                for (int t = 0; t < TotalTicks; t++)
                {
                    for (int i = 0; i < circuitsInOut.Count; i++)
                    {
                        writer.Write(circuitsInOut[i].GetCorrectedIntensity(t));
                    }
                }
            }
        }

        /// <summary>
        /// This class is just a dumb container we use to hold track/channel info so we can visit channels in a particular order
        /// and still know which track they came from.
        /// </summary>
        private class SeqPropIndex : IComparable<SeqPropIndex>
        {
            /// <summary>
            /// The entry the channel belongs to, and the node plus node-local index that locate its
            /// address.
            /// </summary>
            readonly SequencePropPE seqprop;
            readonly PropNodeClass propNode;
            readonly int propNodeIdx;
            readonly int propChannelIdx;
            /// <summary>
            /// propChannelIdx selects the intensity within the prop; propNode and propNodeIdx give
            /// the channel address used for sorting and ranges.
            /// </summary>
            public SeqPropIndex(SequencePropPE seqprop, int propChannelIdx, PropNodeClass propNode, int propNodeIdx)
            {
                this.seqprop = seqprop;
                this.propChannelIdx = propChannelIdx;
                this.propNode = propNode;
                this.propNodeIdx = propNodeIdx;
            }

            /// <summary>
            /// Takes the entry's composite intensity for this channel and tick, then runs it
            /// through the prop's dimming curve when the entry holds a PropClass.
            /// </summary>
            public byte GetCorrectedIntensity(int tick)
            {
                byte intensity = seqprop.GetCompositeIntensity(propChannelIdx, tick);
                PropClass prop = seqprop.PropOrGroup as PropClass;
                if (prop != null)
                {
                    // The curve is applied only here, as the file is written.
                    return prop.ApplyDimmingCurve(intensity);
                }
                return intensity;
            }

            /// <summary>
            /// These four read through to the node's channel each time, so they show the prop's
            /// current wiring.
            /// </summary>
            public RALLEREXDeviceType devtype { get { return propNode.Channels[propNodeIdx].devtype; } }
            public int netnum { get { return propNode.Channels[propNodeIdx].netnum; } }
            public byte unitnum { get { return propNode.Channels[propNodeIdx].unitnum; } }
            public short circuit { get { return propNode.Channels[propNodeIdx].circuit; } }


            /// <summary>
            /// Orders by device type, network, unit and circuit.
            /// </summary>
            /// <param name="compare"></param>
            /// <returns></returns>
            public int CompareTo(SeqPropIndex compare)
            {
                // Orders by device type, then network, then unit, then circuit, each compared only
                // when all earlier fields are equal.
                if (devtype != compare.devtype) return devtype.CompareTo(compare.devtype);
                if (netnum != compare.netnum) return netnum.CompareTo(compare.netnum);
                if (unitnum != compare.unitnum) return unitnum.CompareTo(compare.unitnum);
                return circuit.CompareTo(compare.circuit);
            }

            /// <summary>
            /// True only when this channel is the very next circuit on the same device, network and
            /// unit; circuit 5 follows 4 but not 3.
            /// </summary>
            public bool Follows(SeqPropIndex compare)
            {
                return (devtype == compare.devtype) &&
                       (netnum == compare.netnum) &&
                       (unitnum == compare.unitnum) &&
                       (circuit == compare.circuit + 1);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Passes the tick on to each pixel editor entry; other entries are skipped.
        /// </summary>
        public void ResetTicks(int firstTick)
        {
            foreach(SequencePropBase seqprop in SeqPropList)
            {
                SequencePropPE pe = seqprop as SequencePropPE;
                if(pe != null)
                {
                    pe.ResetTicks(firstTick);
                }
            }
        }
        #endregion

        #region General
        /// <summary>
        /// Returns list of all effects that affect the given prop; doesn't query itself
        /// </summary>
        public IEnumerable<string> GetEffectsRelatedToProp(IPropOrGroup PropOrGroup)
        {
            // Collects effect names used on the tracks of pixel editor entries whose buffer shape
            // matches the given prop or group.
            List<string> effects = new List<string>();
            // Stays null unless the argument is a PropClass or a PropGroup.
            IEnumerable<SequencePropPE> seqProps = null;
            // For a single prop the match also requires the same string type and shape type, and
            // PropOrGroup must be a PropClass.
            if(PropOrGroup is PropClass)
            {
                PropClass prop = (PropClass)PropOrGroup;
                // Shapes are sorted by buffer: height 1 (a row), else width 1 (a column), else
                // both above 1. A 1 by 1 buffer falls in the first case because height is checked
                // first.
                if (prop.BufferHt == 1)
                {
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropClass) &&
                        (sp is SequencePropPE) &&
                        (sp.PropOrGroup.BufferHt == 1) &&
                        ((sp.PropOrGroup as PropClass).StringType == prop.StringType) &&
                        ((sp.PropOrGroup as PropClass).ShapeType == prop.ShapeType)).Select(sp => (SequencePropPE)sp);
                }
                else if (prop.BufferWi == 1)
                {
                    // A column matches other columns of any height with the same string and shape
                    // types.
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropClass) &&
                        (sp is SequencePropPE) &&
                        (sp.PropOrGroup.BufferWi == 1) &&
                        ((sp.PropOrGroup as PropClass).StringType == prop.StringType) &&
                        ((sp.PropOrGroup as PropClass).ShapeType == prop.ShapeType)).Select(sp => (SequencePropPE)sp);
                }
                else
                {
                    // Two-dimensional props match only others whose buffers are wider and taller
                    // than 1.
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropClass) &&        // sometimes PropOrGroup is null?!
                        (sp is SequencePropPE) &&
                        ((sp.PropOrGroup.BufferHt > 1) &&
                        (sp.PropOrGroup.BufferWi > 1) &&
                        ((sp.PropOrGroup as PropClass).StringType == prop.StringType) &&
                        ((sp.PropOrGroup as PropClass).ShapeType == prop.ShapeType))).Select(sp => (SequencePropPE)sp);
                }
            }
            else if (PropOrGroup is PropGroup)
            {
                // Groups match other group entries by buffer shape only; string and shape types
                // are not compared.
                PropGroup prop = (PropGroup)PropOrGroup;
                // Example: a group with a buffer 1 high and 40 wide matches every pixel editor
                // group entry of height 1, whatever its width.
                if (prop.BufferHt == 1)
                {
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropGroup) && (sp is SequencePropPE) && (sp.PropOrGroup.BufferHt == 1)).Select(sp => (SequencePropPE)sp);
                }
                else if (prop.BufferWi == 1)
                {
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropGroup) && (sp is SequencePropPE) && (sp.PropOrGroup.BufferWi == 1)).Select(sp => (SequencePropPE)sp);
                }
                else
                {
                    seqProps = SeqPropList.Where(sp => (sp.PropOrGroup is PropGroup) && (sp is SequencePropPE) && ((sp.PropOrGroup.BufferHt > 1) && (sp.PropOrGroup.BufferWi > 1))).Select(sp => (SequencePropPE)sp);
                }
            }

            // Every event track of each matched entry adds its effects in turn.
            foreach (SequencePropPE sp in seqProps)
            {
                for (int track = 0; track < sp.EventTrackCount; track++)
                {
                    effects.AddRange(sp.GetEventTrackPE(track).GetAllEffects());
                }
            }

            // Duplicates are removed but order is kept, with the first use of each effect deciding
            // its place.
            return effects.Distinct();
        }

        /// <summary>
        /// Lists the event tracks that report needing recalculation, with the largest buffers
        /// first.
        /// </summary>
        public List<SeqEventCollectionBase> TracksNeedingRecalc(bool includeSE)
        {
            List<SeqEventCollectionBase> changedTracks = new List<SeqEventCollectionBase>();
            lock (this)
            {
                // Sorting by buffer size descending puts the most costly props first in the
                // result.
                var items = (from sc in this.SeqPropList orderby sc.BufferSize() descending select sc);
                foreach (SequencePropBase seqprop in items)
                {
                    // With includeSE false, only pixel editor entries are checked.
                    if(!includeSE && seqprop.SequenceMethod != PropSequenceMethod.PixelEditor)
                    {   // skip RALLEREX effects in another process
                        continue;
                    }

                    for (int t = 0; t < seqprop.EventTrackCount; t++)
                    {
                        var track = seqprop.GetEventTrack(t);
                        // Each track decides for itself whether its data is stale.
                        if (track.NeedsRecalc())
                        {
                            changedTracks.Add(track);
                        }
                    }
                }
            }

            return changedTracks;
        }
        #endregion

        /// <summary>
        /// Shows the full sequence path, or null before a file name is set.
        /// </summary>
        public override string ToString()
        {
 	        return this.RALLEREXFilename;
        }

        #region IDisposable

        /// <summary>
        /// Shuts down all resources tied to this sequence.
        /// </summary>
        public void Dispose()
        {
            // Assigning null goes through the Preview setter, which detaches the PropsChanged
            // handler and skips the rebuild.
            this.Preview = null;
            // Each entry is disposed before the list is cleared, so nothing held by the list is
            // left open.
            foreach (SequencePropBase prop in SeqPropList)
            {
                prop.Dispose();
            }
            SeqPropList.Clear();

            // The null check covers a sequence that was never loaded.
            if (this.RALLEREXSeq != null)
            {
                this.RALLEREXSeq.Dispose();
                this.RALLEREXSeq = null;
            }
            // After this, CancelCalculations and CancellationToken throw ObjectDisposedException.
            this.tokenSource.Dispose();
        }

        #endregion
    }
}
