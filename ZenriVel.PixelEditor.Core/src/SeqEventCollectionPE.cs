using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Effects;
using System.Xml;
using System.Threading;

namespace ZenriVel.PixelEditor.Core
{
	// The SequenceEvent class holds the data for an event in a traditional sequence
    // The event starts at the time StartCSec, and ends at the time EndCSec
    // e.g. for a 30 second sequence, StartCSec would be 0 and EndTime 3000
    // The two intensities, are the two values that the effect will fade between. They are
    // percentages, with 0 percent being fully black, and 100 percent being full brightness
    public class SequenceEvent : ICloneable
    {
		public SequenceEvent(int newEndCSec, int newStartIntensity, int newEndIntensity, string newEffect)
        {
            EndCSec = newEndCSec;
			StartIntensity = newStartIntensity;
			EndIntensity = newEndIntensity;
            Effect = newEffect;
        }

		/// <summary>Return a copy of the object</summary>
        /// <returns></returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public int EndCSec { get; private set; }
		public int StartIntensity { get; private set; }
        public int EndIntensity { get; private set; }
        public string Effect { get; private set; }

		/// <summary>Write out to Xml sequence file.
        /// Note that start CSec is not written out.
        /// The SeqEventCollection manages that data
        /// instead</summary>
        /// <param name="writer">XmlWriter class</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("endCentisecond", EndCSec.ToString());
            writer.WriteAttributeString("startIntensity", StartIntensity.ToString());
            writer.WriteAttributeString("endIntensity", EndIntensity.ToString());
            writer.WriteAttributeString("pixelEffect", Effect);
        }

        // the ReadXml is not used.
        // When reading XmlEffects node, we add the new sequence event directly,
        // rather than creating a temp one first
        public void ReadXml(XmlReader reader)
        {
            return;
        }
	}

    #region SortedList struct
    public class SeqEventCollectionPE : SeqEventCollectionBase, IDisposable
    {
        // Private structure holding the key and data used to insert/remove items
        // from the sorted list
        private struct EventStruct
        {
            public readonly int startCSec;
            public readonly SequenceEvent seqEvent;

            public EventStruct(int newStartCSec, SequenceEvent newEvent)
            {
                startCSec = newStartCSec;
                seqEvent = newEvent;
            }
        }

        // SortedList stores a collection of SequenceEvent classes,
        // indexed by an integer count of Centiseconds when the event starts
        private readonly SortedList<int, SequenceEvent> eventList =
            new SortedList<int, SequenceEvent>();

        public SeqEventCollectionPE(SequencePropPE seqProp, IPropOrGroup PropOrGroup)
        {
            SeqProp = seqProp;
            rgbMix.PropOrGroup = PropOrGroup;
            IntensityData = new IntensityDataClass();
        }

        public readonly rgbEffectsMixClass rgbMix = new rgbEffectsMixClass();
        public IntensityDataClass IntensityData { get; private set; }

        public SequencePropPE SeqProp { get; private set; }

        protected SequenceClass Sequence { get { return SeqProp.Sequence; } }
        public override IPropOrGroup PropOrGroup { get { return rgbMix.PropOrGroup; } }

        /// <summary>
        /// Puts the effect into an all black state
        /// </summary>
        public void EffectNone()
        {
            rgbMix.EffectNone();
            rgbMix.Brightness = 0;
        }

        // Index of the next element that is not used yet
        private int m_NextEventIdx = 0;

        /// <summary>
        /// Sets the current tick and index values in the class to the specified tick
        /// e.g when jumping to start or end of the sequence
        /// </summary>
        /// <param name="firstTick">Current tick count in sequence</param>
        public void Reset(int firstTick)
        {
            // Converts the tick to centiseconds so it can be compared with event times.
            int firstCSec = firstTick * EffectBaseClass.TimerCSec;

            m_NextEventIdx = 0;

            // Reset m_NextEventIdx
            while (m_NextEventIdx < eventList.Count &&
                   eventList.Values[m_NextEventIdx].EndCSec <= firstCSec)
            {
                m_NextEventIdx++;
            }

            // Set the tick count
            rgbMix.tick = firstTick;

            // And set the effect to all black
            rgbMix.EffectNone();
        }

        /// <summary>
        /// Converts count of centiseconds (e.g. key values in the list)
        /// to the corresponding tick count in the sequence
        /// </summary>
        /// <param name="csec">centiseconds</param>
        /// <returns>ticks</returns>
        private int CSec2Tick(int csec)
        {
            int TimerCSec = EffectBaseClass.TimerCSec;

            // Rounds to the nearest tick rather than truncating: adding half a tick before the
            // integer divide. With TimerCSec = 5, 7 csec gives (7+2)/5 = 1 and 8 csec gives
            // (8+2)/5 = 2.
            return (csec + TimerCSec / 2) / TimerCSec;
        }

        /// <summary>Called on the timer tick."/></summary>
        /// <param name="currentTick">Which tick in the sequence we are currently on</param>
        /// <returns>Returns true if an effect in that tick</returns>
        public bool DoTick(int currentTick)
        {
            bool HasEffect = false;

            // Is the next event within the tick we are currently drawing?
            if (m_NextEventIdx < eventList.Count &&
                CSec2Tick(eventList.Keys[m_NextEventIdx]) <= currentTick)
            {
				int startTick = CSec2Tick(eventList.Keys[m_NextEventIdx]);
                int endTick = CSec2Tick(eventList.Values[m_NextEventIdx].EndCSec);
                rgbMix.String2Parms(eventList.Values[m_NextEventIdx].Effect, startTick, endTick);
                rgbMix.Brightness = eventList.Values[m_NextEventIdx].StartIntensity / 100f;

                m_NextEventIdx++;
                HasEffect = true;
            }

            else if (m_NextEventIdx > 0 && m_NextEventIdx <= eventList.Count)
            {
                int startTick = CSec2Tick(eventList.Keys[m_NextEventIdx - 1]);
                int endTick = CSec2Tick(eventList.Values[m_NextEventIdx - 1].EndCSec);

                // Between ticks, the last started event fades from start to end intensity. Max(1,
                // …) guards against a zero-tick event.
                if (startTick <= currentTick && currentTick < endTick)
                {
                    // The intensities in the effects sequence are percentages (0-100)
                    // while the mixer class uses a 0-1 scale, so need to apply the conversion
                    SequenceEvent evt = eventList.Values[m_NextEventIdx-1];
                    int totalTicks = Math.Max(1, endTick - startTick);
                    int start = evt.StartIntensity;
                    int end = evt.EndIntensity;
                    float delta = (float) (currentTick - startTick) / (float) totalTicks;
                    
                    // Percent to 0-1. For example, 20→80 halfway through gives (20 + 0.5·60)/100 =
                    // 0.5.
                    rgbMix.Brightness = (start + (delta * (end - start)))/100f;

                    HasEffect = true;
                }
                else
                {
                    this.EffectNone();
                }
            }

            else
            {
                this.EffectNone();
            }

            rgbMix.DoTick(currentTick);

            return HasEffect;
        }

        public void Clear()
        {
            eventList.Clear();
        }

        public override int EventCount { get { return eventList.Count; } }

        public override bool SequencedByPixelEditor { get { return true; } }

        /// <summary>
        /// Special function used when dragging a timing mark.
        /// It moves events starting at that timing mark, as well
        /// as events ending there to the new point in the sequence
        /// </summary>
        /// <param name="OldCSec">original centisecond timing mark</param>
        /// <param name="NewCSec">new value of the timing mark</param>
        public void MoveEventsWithTimingMark(int OldCSec, int NewCSec)
        {
            // Starts one entry before the match so that an event ending at OldCSec, which begins
            // earlier, is also visited.
            for (int i = Math.Max(0, FindEffectEventIndex(OldCSec) - 1);
                    i < eventList.Count && eventList.Keys[i] <= OldCSec;
                    i++)
            {
                int StartCSec = eventList.Keys[i];

                if (StartCSec == OldCSec)
                {
                    SequenceEvent MovingEvt = eventList.Values[i];
                    RemoveWithUndo(i);
                    // The moved event is re-added under NewCSec. If NewCSec lies past OldCSec, the
                    // loop stops because later keys exceed OldCSec.
                    AddWithUndo(NewCSec, MovingEvt);
                }
                else if (eventList.Values[i].EndCSec == OldCSec)
                {
                    SequenceEvent EndingEvt = eventList.Values[i];
                    SequenceEvent MovedEvt = new SequenceEvent(NewCSec,
                                                EndingEvt.StartIntensity,
                                                EndingEvt.EndIntensity,
                                                EndingEvt.Effect);
                    RemoveWithUndo(i);
                    // The new event keeps its start key and ends at the moved mark, so it sits
                    // back at index i.
                    AddWithUndo(StartCSec, MovedEvt);
                }
            }
        }

		public int LastCSec()
        {
            // Keys are sorted, so the last entry is the latest start. It is taken as the sequence
            // end.
            return EventCount == 0 ? 0 : eventList.Last().Value.EndCSec;
        }

        /// <summary>
        /// Returns the index of the effect event at startCSec
        /// Returns -1 if no effect event at startCSec
        /// </summary>
        /// <param name="startCSec"></param>
        /// <returns></returns>
		public override int FindEffectEventIndex(int startCSec)
		{
            int left = 0;
            int right = eventList.Count - 1;
            while(right >= left)
            {
                // Binary search over the sorted keys. When startCSec falls between two keys it
                // returns the index of the event starting just before it, and -1 only when
                // startCSec is before the first key or the list is empty.
                int mid = (right+left)/2;
                int midVal = eventList.Keys[mid];

                if (midVal == startCSec)
                    return mid;
                if(startCSec > midVal)
                {
                    // The search range has narrowed to mid and the target is above it, so mid is
                    // the last start at or before startCSec.
                    if(right == mid)
                        return mid;
                    left = mid + 1;
                }
                else
                {
                    // The target is below the lowest remaining key, so the answer is the entry
                    // just before it. That is -1 when left is 0.
                    if(left == mid)
                        return left - 1;
                    right = mid - 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Search for an event that overlaps with startCSec to endCSec
        /// </summary>
        /// <param name="startCSec"></param>
        /// <param name="endCSec"></param>
        /// <returns>index of the effect at startCSec, -1 otherwise</returns>
        public int FindEffectEventIndex(int startCSec, int endCSec)
        {
            // Finds the event starting at or before endCSec. An event that starts exactly at
            // endCSec does not overlap the half-open range, so the search steps back one.
            int index = FindEffectEventIndex(endCSec);
            if (index < 0)
                return -1;

            int evtStart = eventList.Keys[index];
            if (evtStart == endCSec)
                index--;

            if (index < 0)
                return -1;

            evtStart = eventList.Keys[index];
            int evtEnd = eventList.Values[index].EndCSec;

            // Only the single event found is tested, so when several events overlap the range this
            // returns the one that starts last before endCSec.
            if (evtStart < endCSec && evtEnd > startCSec)
                return index;

            return -1;
        }

        /// <summary>
        /// Gets the name of the effect at the selection
        /// </summary>
        /// <param name="startCSec">Start of range</param>
        /// <param name="endCSec">End of range</param>
        /// <returns>Name of the effect in this range.</returns>
        public string GetEffect(int startCSec, int endCSec)
        {
            int cellIdx = FindEffectEventIndex(startCSec, endCSec);

            if (cellIdx >= 0)
                return eventList.Values[cellIdx].Effect;

            return null;
        }

        /// <summary>
        /// For a given selection in the grid, find the full range in time of the current
        /// effect. This means that if the selection was part of a larger effect, that is
        /// the expanded to the full size of the effect.
        /// For instance, is we select part of of a Bars event that starts at 2.0 second 
        /// and goes to 4.0 seconds, the effectStart would be 2.0 and effectEnd would be 4.0
        /// </summary>
        /// <param name="startCSec">Start of selection</param>
        /// <param name="endCSec">End of selection</param>
        /// <param name="effect">Name of effect</param>
        /// <param name="effectStart">Start time of full effect</param>
        /// <param name="effectEnd">End time of full effect</param>
        /// <returns>true if an effect exists at that time, false otherwise</returns>
        public bool GetEffectBoundary(int startCSec, int endCSec,
            out string effect, out int effectStart, out int effectEnd)
        {
            int cursorIndex = FindEffectEventIndex(startCSec, endCSec);

            if(cursorIndex < 0)
            {
                effect = null;
                effectStart = -1;
                effectEnd = -1;
                return false;
            }

            effect = eventList.Values[cursorIndex].Effect;

            // Walks backwards while neighbours have the same effect and touch end to start. That
            // way a run of back-to-back pieces of one effect, such as the pieces left by Delete,
            // is reported as one boundary.
            int i = cursorIndex - 1;
            for(; i >= 0; --i)
            {
                if (effect != eventList.Values[i].Effect ||
                    eventList.Values[i].EndCSec != eventList.Keys[i + 1])
                    break;
            }

            // After the loop, i is either -1 or the first entry that broke the run, so i + 1 is
            // the earliest piece of the run.
            effectStart = eventList.Keys[i + 1];

            int j = cursorIndex + 1;
            for (; j < eventList.Count; ++j)
            {
                if (effect != eventList.Values[j].Effect ||
                    eventList.Values[j - 1].EndCSec != eventList.Keys[j])
                    break;
            }

            // j stops one past the last contiguous piece, so j - 1 is the last piece whose end is
            // the effect end.
            effectEnd = eventList.Values[j - 1].EndCSec;

            return true;
        }

        // Local convenience functions that add and remove events
        // and push the matching reverse operation on the undo stack.
        private void AddWithUndo(int startCSec, SequenceEvent seqEvent)
        {
            // The undo entry records the start key, not the index. Indexes shift as other entries
            // are added or removed, so the key is looked up again when the undo runs.
            Sequence.Push(new UndoRedoOperation<int>(
                key => RemoveWithUndo(eventList.IndexOfKey(key))), startCSec, "AddWithUndo");
            
            // SortedList.Add throws if startCSec is already a key. Callers must remove or clip any
            // event at that start first.
            eventList.Add(startCSec, seqEvent);
            m_RecalcIntensity = true;
        }

        // Specialized routine for removal, because you need to
        // pass along the whole event to the undo redo function
        private void RemoveWithUndo(int idx)
        {
            // A negative index means the key was not found by IndexOfKey; this is the case when
            // undoing an add whose key is gone.
            if (idx < 0)
                return;
            
            int startCSec = eventList.Keys[idx];
            SequenceEvent dataEvent = eventList.Values[idx];
            
            // Removal happens before the undo push, so the undo closure gets the captured key and
            // event, not a live index.
            eventList.RemoveAt(idx);
            
            Sequence.Push(
                new UndoRedoOperation<EventStruct>(evt => AddWithUndo(evt.startCSec, evt.seqEvent)),
                                                   new EventStruct(startCSec, dataEvent),
                                                   "RemoveWithUndo");
            m_RecalcIntensity = true;
        }

        // This assume there is an event that crosses the midpoint idx.
        // If the midCSec is before the start of the event, it would return the start value of the event
        // if the midCSec is after the end of the event, it would return the end value of the event
        private int MidIntensity(int startCSec, int midCSec, int endCSec, int startInt, int endInt)
        {
            double DeltaIntensity = (endInt - startInt);
            double DeltaCSec = (endCSec - startCSec);
            
            // Linear interpolation of the intensity at midCSec. For example, an event from 100 to
            // 200 fading 0 to 100 gives 50 at midCSec 150. A zero-length event divides by zero and
            // yields NaN, which Convert.ToInt32 rejects.
            return Convert.ToInt32((DeltaIntensity / DeltaCSec) * (midCSec - startCSec) + startInt);
        }

        private int MidIntensity(int idx, int midCSec)
        {
            return MidIntensity(eventList.Keys[idx], midCSec, eventList.Values[idx].EndCSec,
                                eventList.Values[idx].StartIntensity, eventList.Values[idx].EndIntensity);
        }

		public void PasteCellRepeat(int startCSec, int endCSec, string eventString)
		{
			// Everything in the target range is cleared first, so pasted events never collide with
			// existing keys.
			Delete(startCSec, endCSec);
			if (String.IsNullOrEmpty(eventString))
				return;

			// Paste format: the cell time, then events, separated by '^'. Each event is
			// "start/end/startIntensity/endIntensity/effect", with times relative to the cell
			// start.
			string[] EventList = eventString.Split('^');
			if (EventList.Length < 2)
				return;

			int CellTime;
			if (!int.TryParse(EventList[0], out CellTime))
				return;

			if (CellTime <= 0)
				return;

			int CurrentTime = 0;
			int totalDrawTime = endCSec-startCSec;
			// Lays the copied block down again every CellTime centiseconds until the selection is
			// filled. For example, a 100 csec cell in a 350 csec range repeats at 0, 100, 200 and
			// 300.
			while (CurrentTime < totalDrawTime)
			{
				int i;
				for (i = 1; i < EventList.Length; i++)
				{
					if (!String.IsNullOrEmpty(EventList[i]))
					{
						string[] SourceEvent = EventList[i].Split('/');

						if (SourceEvent.Length == 5)
						{
							int evtStartTime;
							int evtEndTime;
							int evtStartIntensity;
							int evtEndIntensity;

							if (int.TryParse(SourceEvent[0], out evtStartTime) &&
								int.TryParse(SourceEvent[1], out evtEndTime) &&
								int.TryParse(SourceEvent[2], out evtStartIntensity) &&
								int.TryParse(SourceEvent[3], out evtEndIntensity))
							{
								int parsedStartCSec = startCSec + CurrentTime + evtStartTime;
								int parsedEndCSec = startCSec + CurrentTime + evtEndTime;
								// Events that begin past the range end are dropped. One that runs
								// past the end is cut at endCSec, and its end intensity is
								// interpolated to the cut point.
								if (parsedStartCSec < endCSec)
								{
									// You have to split the last event in two.
									if (parsedEndCSec > endCSec)
									{
										int truncatedintensity = MidIntensity(parsedStartCSec,
											endCSec, parsedEndCSec, evtStartIntensity, evtEndIntensity);

										SequenceEvent lastevent = new SequenceEvent(endCSec,
																	evtStartIntensity,
																	truncatedintensity,
																	SourceEvent[4]);
										AddWithUndo(parsedStartCSec, lastevent);
									}
									else
									{
										SequenceEvent evt = new SequenceEvent(parsedEndCSec,
																		evtStartIntensity,
																		evtEndIntensity,
																		SourceEvent[4]);
										AddWithUndo(parsedStartCSec, evt);
									}   
								}
							}
						}       
					}
				}
				CurrentTime += CellTime;
			}
		}
		
		public void PasteCell(int startCSec, int endCSec, string eventString, bool pasteByTime=false)
         {
             Delete(startCSec, endCSec);

             if (String.IsNullOrEmpty(eventString))
                 return;

             string[] EventList = eventString.Split('^');

             if (EventList.Length < 2)
                 return;

             // A duration field of "00" pastes the single effect over the whole range at full
             // intensity, with no scaling.
             if (EventList[0] == "00")
             {
                 Add(startCSec, endCSec, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, EventList[1]);
                 return;
             }

             int TargetDuration = endCSec - startCSec;

             int OrigDuration;
             if (!int.TryParse(EventList[0], out OrigDuration))
                 return;

             if (OrigDuration <= 0)
                 return;

             // Stretches or squeezes the copied events to fit the new range unless pasteByTime is
             // set. For example, copied from 200 csec and pasted into 100 csec gives a ratio of
             // 0.5, so an event at 40 lands at 20.
             double Ratio = pasteByTime ? 1.0 : (double)TargetDuration / (double)OrigDuration;

             for (int i = 1; i < EventList.Length; i++)
             {
                 if (!String.IsNullOrEmpty(EventList[i]))
                 {
                     string[] SourceEvent = EventList[i].Split('/');

                     if (SourceEvent.Length == 5)
                     {
                         int evtStartTime;
                         int evtEndTime;
                         int evtStartIntensity;
                         int evtEndIntensity;

                         if (int.TryParse(SourceEvent[0], out evtStartTime) &&
                             int.TryParse(SourceEvent[1], out evtEndTime) &&
                             int.TryParse(SourceEvent[2], out evtStartIntensity) &&
                             int.TryParse(SourceEvent[3], out evtEndIntensity))
                         {
                             int parsedStartCSec = startCSec + Convert.ToInt32(Ratio * evtStartTime);
                             int parsedEndCSec = startCSec + Convert.ToInt32(Ratio * evtEndTime);

                             // Add is used rather than AddWithUndo so that each event goes through
                             // Delete and the merge checks. Rounding can make scaled events touch
                             // or overlap, and Add handles that.
                             Add(parsedStartCSec, parsedEndCSec, evtStartIntensity, evtEndIntensity, SourceEvent[4]);
                         }

                     }
                 }
             }
         }

        /// <summary>
        /// Helper routine to delete all the selected events
        /// </summary>
        /// <param name="startCSec">Start of the selection</param>
        /// <param name="endCSec">End of the selection</param>
        private void Delete(int startCSec, int endCSec)
        {
            // Starts from the event beginning at or before startCSec, because it may reach into
            // the selection.
            int i = Math.Max(0, FindEffectEventIndex(startCSec));

            while (i < EventCount && eventList.Keys[i] < endCSec)
            {
                int ClipStart = eventList.Keys[i];
                SequenceEvent ClipEvent = eventList.Values[i];
                int ClipEnd = ClipEvent.EndCSec;

                // An event that ends at or before the selection start is left alone. Since events
                // are half-open, touching the start does not count as overlap.
                if (ClipEnd <= startCSec)
                {
                    i++;
                    continue;
                }
                // An event that spans the whole selection is split into a head and a tail. The cut
                // intensities are interpolated, and the loop continues at the same index to look
                // at the new head, which is then skipped.
                if (ClipStart < startCSec && ClipEnd > endCSec)
                {
                    // Clip is bigger than the selection. 
                    SequenceEvent HeadEvt = new SequenceEvent(startCSec, ClipEvent.StartIntensity, MidIntensity(i, startCSec), ClipEvent.Effect);
                    // The tail is keyed at endCSec, so the loop condition Keys[i] < endCSec stops
                    // before reaching it.
                    SequenceEvent TailEvt = new SequenceEvent(ClipEvent.EndCSec, MidIntensity(i, endCSec), ClipEvent.EndIntensity, ClipEvent.Effect);
                    RemoveWithUndo(i);
                    AddWithUndo(ClipStart, HeadEvt);
                    AddWithUndo(endCSec, TailEvt);
                    continue;
                }
                if (ClipStart >= startCSec && ClipEnd <= endCSec)
                {
                    // Clip is completely included in selection
                    RemoveWithUndo(i);
                    continue;
                }
                if (ClipStart < startCSec)
                {
                    // Clip overlap beginning of selection
                    SequenceEvent TrimmedEvt = new SequenceEvent(startCSec, ClipEvent.StartIntensity, MidIntensity(i, startCSec), ClipEvent.Effect);
                    RemoveWithUndo(i);
                    // The head is trimmed to end at startCSec, and the event is re-added under the
                    // same key so it keeps its index. i then moves past it.
                    AddWithUndo(ClipStart, TrimmedEvt);
                    i++;
                    continue;
                }
                if (ClipEnd > endCSec)
                {
                    // Clip overlap end of selection
                    SequenceEvent TrimmedEvt = new SequenceEvent(ClipEvent.EndCSec, MidIntensity(i, endCSec), ClipEvent.EndIntensity, ClipEvent.Effect);
                    RemoveWithUndo(i);
                    // The tail is trimmed to start at endCSec, and the new key ends the loop.
                    AddWithUndo(endCSec, TrimmedEvt);
                    i++;
                }
            }
        }

        // Find the first sequence event that has part of the (startCSec, endCSec) interval.
        public bool FindFirstEffect(int startCSec, int endCSec, ref string effect, ref int duration)
        {
            int i = Math.Max(0, FindEffectEventIndex(startCSec));

            for(;  i < EventCount && eventList.Keys[i] < endCSec; i++)
            {
                int ClipStart = eventList.Keys[i];
                SequenceEvent e  = eventList.Values[i];
                int ClipEnd = e.EndCSec;

                if (ClipStart >= startCSec && ClipEnd <= endCSec)
                {
                    effect = e.Effect;
                    // The duration is returned in ticks, using integer division by the tick
                    // length.
                    duration = (ClipEnd - ClipStart) / EffectBaseClass.TimerCSec;
                    return true;
                }
            }
            return false;
        }

        public int Modify(int startCSec, int endCSec, string newEffect)
        {
            int numChanged = 0;

            // Only events lying wholly inside the range get the new effect. Events that cross the
            // edges are left unchanged.
            for (int i = Math.Max(0, FindEffectEventIndex(startCSec)); i < EventCount && eventList.Keys[i] < endCSec; i++ )
            {
                int ClipStart = eventList.Keys[i];
                SequenceEvent e = eventList.Values[i];
                int ClipEnd = e.EndCSec;

                if (ClipStart >= startCSec && ClipEnd <= endCSec)
                {
                    SequenceEvent evtCopy = new SequenceEvent(e.EndCSec,e.StartIntensity,e.EndIntensity, newEffect);
                    // SequenceEvent setters are private, so the event is replaced by a copy. The
                    // key is unchanged, so index i still points at the copy.
                    RemoveWithUndo(i);
                    AddWithUndo(ClipStart, evtCopy);
                    numChanged++;
                }
            }

            return numChanged;
        }

        public void Add(int startCSec, int endCSec, int startIntensity, int endIntensity, string effect)
        {
            // Empty or reversed ranges are ignored.
            if (startCSec >= endCSec)
                return;

            Delete(startCSec, endCSec);

            // An all-zero event is black anyway, so after clearing the range nothing is stored.
            if (startIntensity == 0 && endIntensity == 0)
                return;

            // Only flat events (equal start and end intensity) are merged with their neighbours. A
            // fade is stored as it is.
            if (startIntensity != endIntensity)
            {
				AddWithUndo(startCSec, new SequenceEvent(endCSec, startIntensity, endIntensity, effect));
                return;
            }

            // Merge with an equal event ending where this one starts
            int index = FindEffectEventIndex(startCSec);
            // Delete has cleared the range, so the event found here can only end at or before
            // startCSec. The merge applies only when it ends exactly at startCSec.
            if(index >= 0 &&
                eventList.Values[index].StartIntensity == startIntensity &&
                eventList.Values[index].EndIntensity == endIntensity &&
                eventList.Values[index].EndCSec == startCSec && 
                eventList.Values[index].Effect == effect)
            {
                startCSec = eventList.Keys[index];
                RemoveWithUndo(index);
            }

            // Merge with an equal event starting where this one ends
            int nextIndex = eventList.IndexOfKey(endCSec);
            if (nextIndex >= 0 &&
                eventList.Values[nextIndex].StartIntensity == startIntensity &&
                eventList.Values[nextIndex].EndIntensity == endIntensity &&
                eventList.Values[nextIndex].Effect == effect)
            {
                endCSec = eventList.Values[nextIndex].EndCSec;
                RemoveWithUndo(nextIndex);
            }

            AddWithUndo(startCSec, new SequenceEvent(endCSec, startIntensity, endIntensity, effect));
        }

        public override void GetEvent(int idx, out int startCSec, out int endCSec, out int startIntensity, out int endIntensity, out string effect)
        {
            if ((idx >= 0) && (idx < EventCount))
            {
                startCSec = eventList.Keys[idx];
                endCSec = eventList.Values[idx].EndCSec;
				startIntensity = eventList.Values[idx].StartIntensity;
                endIntensity = eventList.Values[idx].EndIntensity;
                effect = eventList.Values[idx].Effect;
            }
            else
            {
				throw new Exception("Error in GetEvent() - idx out of range");
            }
        }

        public IEnumerable<string> GetAllEffects()
        {
            return eventList.Values.Select(evt => evt.Effect);
        }


		public void WriteXml(XmlWriter writer)
		{
			for (int CurrentEvent = 0; CurrentEvent < eventList.Count; CurrentEvent++)
			{
				writer.WriteStartElement("effect");
				writer.WriteAttributeString("type", "pixelEffect");
				writer.WriteAttributeString("startCentisecond", eventList.Keys[CurrentEvent].ToString());
				eventList.Values[CurrentEvent].WriteXml(writer);
				writer.WriteEndElement();
			}
		}

        public void ReadXml(XmlReader reader)
        {
            while (reader.ReadToFollowing("effect"))
            {
                string TypeStr = reader.GetAttribute("type");
                if (TypeStr == "pixelEffect")
                {
                    // Convert.ToInt32 of a missing attribute gives 0 but throws on text that is
                    // not a number. Rows with bad ranges, negative intensities or no effect are
                    // skipped.
                    int startCSec = Convert.ToInt32(reader.GetAttribute("startCentisecond"));
                    int endCSec = Convert.ToInt32(reader.GetAttribute("endCentisecond"));
                    int startIntensity = Convert.ToInt32(reader.GetAttribute("startIntensity"));
                    int endIntensity = Convert.ToInt32(reader.GetAttribute("endIntensity"));
                    string effectStr = reader.GetAttribute("pixelEffect");
                
                    // Sanity check: Make sure startCSec<endCSec, none of the intensities are <0, and that there is an effect
                    if (startCSec >= endCSec || startIntensity < 0 || endIntensity < 0 || string.IsNullOrEmpty(effectStr))
                        continue;

                    // Added directly, without undo, since this is loading a file. A duplicate
                    // startCentisecond would make SortedList.Add throw.
                    eventList.Add(startCSec, new SequenceEvent(endCSec, startIntensity, endIntensity, effectStr));
                }
            }
            m_RecalcIntensity = true;
        }

        public override bool NeedsRecalc()
        {
            // A recalculation is needed after edits, on first use, or when the sequence length has
            // changed.
            if (m_RecalcIntensity || IntensityData == null || IntensityData.TotalTicks != Sequence.TotalTicks)
                return true;

            // If the group has a preview, check the preview's timestamp
            PropGroup grp = PropOrGroup as PropGroup;
            if (grp != null && grp.Arrangement == PropGroupArrangement.Preview && 
                Sequence.HasPreview && Sequence.Preview.LastChangeTime > m_LastCalcTime)
                return true;

            // Else check timestamps for each individual prop in the group
            // this makes sure that all hardware props have been initialized
            bool NeedsRecalc = false;
            foreach (PropClass prop in rgbMix.PropOrGroup.GetPropList())
            {
                // The check visits every prop rather than stopping at the first hit. Any prop
                // initialised after the last calculation forces a rebuild.
                NeedsRecalc |= (prop.LastInitTime > m_LastCalcTime);
            }
            return NeedsRecalc;
        }

        private void SaveTickToIntensityData(int tick)
        {
            int MixX = 0;
            int MixY = 0;
            int targetFrameCounter = 0;

            // A null frame for the tick means there is nothing to store, and the tick is skipped.
            byte[] targetFrame = IntensityData.GetTick(tick);

            if(targetFrame == null)
                return;

            // for groups, we need to loop through them all, applying the screen offset
            // for each item in the group for Horizontal and Vertical. For preview pass in the 
            // node wrt to the preview, instead of the group 
            foreach (PropClass prop in rgbMix.PropOrGroup.GetPropList())
            {
                if (prop.StringType == PropStringType.Traditional)
                {
                    foreach (PropNodeClass node in prop.NodeList)
                    {
                        // For a Horizontal or Vertical group, MixX and MixY hold this prop's
                        // offset into the shared mix buffer. The offset moves forward after each
                        // prop.
                        Color NodeColor = rgbMix.GetMixedColor(MixChannel.combined,
                                                               MixX + node.BufferX,
                                                               MixY + node.BufferY);

                        // type always overrides color count.
                        // e.g. a 3 color string but multicolor would only
                        // send a 1 byte value, and mixing them can have *strange* results
                        // but I haven't though of a use-case for that yet (I can imagine one)...
                        switch (prop.TraditionalType)
                        {
                            case PropTraditionalType.Channel_per_color:
                                {
                                    for (int i = 0; i < prop.TraditionalColorList.Count; i++)
                                    {
                                        float IntensityFactor = ColorUtils.ApplyEffectColorToTradLight(NodeColor, prop.TraditionalColorList[i]);
                                        // Each colour channel of the node writes one byte, scaled
                                        // from the 0-1 factor to 0-255.
                                        targetFrame[targetFrameCounter] = Convert.ToByte(IntensityFactor*255f);
                                        targetFrameCounter++;
                                    }
                                    break;
                                }

                            case PropTraditionalType.Multicolor_string_1_ch:
                                {
                                    targetFrame[targetFrameCounter] = Convert.ToByte(NodeColor.GetBrightness()*255f);
                                    targetFrameCounter++;
                                    break;
                                }
                            case PropTraditionalType.Strobe_string_1_ch:
                                {

                                    // A strobe channel is full on only when the mixed colour
                                    // equals opaque white, and off otherwise.
                                    targetFrame[targetFrameCounter] = Convert.ToByte(NodeColor.ToArgb() == Color.White.ToArgb() ? 255 : 0);

                                    targetFrameCounter++;
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    // Preview mode is a special case where we need to sample from the preview
                    // render instead of the mixer.
                    // We also need to upsample the preview to match the native resolution
                    if (PropOrGroup.Arrangement == PropGroupArrangement.Preview)
                    {
                        PropGroup grp = (PropGroup) PropOrGroup;
                        int multiplier = grp.PreviewResMultiplier;
                        foreach (PropNodeClass node in prop.NodeList)
                        {
                            // Samples the mix at the node's preview position relative to the
                            // group's left and bottom edges, scaled up by the group's resolution
                            // multiplier.
                            int MixX2 = (int)((node.ScreenCoords[0].ScreenX - grp.propBoundaryLeft) * multiplier);
                            int MixY2 = (int)((node.ScreenCoords[0].ScreenY - grp.propBoundaryBottom) * multiplier);
                            Color NodeColor = rgbMix.GetMixedColor(MixChannel.combined, MixX2, MixY2);
                            // Black pixels are not written, so the frame keeps whatever
                            // ClearIntensityData set for them. The counter still moves forward by
                            // three channels per node.
                            if(NodeColor.R > 0 || NodeColor.G > 0 || NodeColor.B > 0)
							{
	                            targetFrame[targetFrameCounter + prop.offsetR] = NodeColor.R;
	                            targetFrame[targetFrameCounter + prop.offsetG] = NodeColor.G;
	                            targetFrame[targetFrameCounter + prop.offsetB] = NodeColor.B;
							}
                            targetFrameCounter += 3;
                        }
                    }
                    else
                    {
                        foreach (PropNodeClass node in prop.NodeList)
                        {
                            Color NodeColor = rgbMix.GetMixedColor(MixChannel.combined,
                                MixX + node.BufferX,
                                MixY + node.BufferY);
                            if(NodeColor.R > 0 || NodeColor.G > 0 || NodeColor.B > 0)
							{
	                            targetFrame[targetFrameCounter + prop.offsetR] = NodeColor.R;
	                            targetFrame[targetFrameCounter + prop.offsetG] = NodeColor.G;
	                            targetFrame[targetFrameCounter + prop.offsetB] = NodeColor.B;
							}
                            targetFrameCounter += 3;
                        }
                    }
                }

                // if we are in preview or vertical mode, the children
                // are vertically displayed, so bump the vertical
                // offset by the size of the child ( horizontal groups are all height 1)

                // horizontal and preview mode have the same behavior since the
                // screens can't have the child x offsets overlap
                switch (PropOrGroup.Arrangement)
                {
                    case PropGroupArrangement.Horizontal:
                        {
                            MixX += prop.BufferWi;
                            break;
                        }
                    case PropGroupArrangement.Vertical:
                        {
                            MixY += prop.BufferHt;
                            break;
                        }
                }

            }
        }

        public byte GetIntensityValue(int tick, int channelIdx)
        {
            return IntensityData.GetIntensity(tick, channelIdx);
        }

        public bool HasEffect(int tick)
        {
            return IntensityData.HasEffect(tick);
        }

        public void ClearIntensityData()
        {
            IntensityData.Clear(Sequence.TotalTicks, rgbMix.PropOrGroup);
        }
        
        // Replays the whole sequence tick by tick and stores each tick's intensities.
        public override void CalculateIntensityValues()
        {
            bool lockTaken = false;
            SequencePropPE Lock = SeqProp;

            try
            {
                // Locks on the owning SequencePropPE so that a recalculation and other users of
                // that prop object do not run at the same time.
                Monitor.Enter(Lock, ref lockTaken);

                ClearIntensityData();
                
                // The whole sequence is replayed from tick 0, so the fade and event index state
                // builds up in order.
                Reset(0);
                for (int tick = 0; tick < Sequence.TotalTicks; tick++)
                {
                    bool HasEffect = DoTick(tick);
                    SaveTickToIntensityData(tick);

	                IntensityData.SetEffectFlag(tick, HasEffect);
                }

                // The timestamp is taken after the pass, so props initialised during it trigger
                // another recalculation.
                m_RecalcIntensity = false;
                m_LastCalcTime = DateTime.UtcNow;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(Lock);
            }
        }
        
        public void WriteStream(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter,
								System.IO.FileStream stream)
        {
            formatter.Serialize(stream, IntensityData);
        }
        
        // Use this when the Group is being thrown away.
        public override void Dispose()
        {
            IntensityData.Dispose();

            SeqProp = null;

            eventList.Clear();

            rgbMix.Dispose();
        }
    }
    #endregion 

    #region PropSeqInfo
    public class SequencePropSE : SequencePropBase
    {
        private readonly SeqEventCollectionSE[] EventTracks;
        public SequencePropSE(IPropOrGroup prop, SequenceClass seq)
            : base(prop, seq)
        {
            // One traditional track for each channel of the prop, in the order given by
            // ChannelString.
            EventTracks = new SeqEventCollectionSE[prop.TotalChannels()];
            
            for (int i = 0; i < EventTracks.Length; ++i)
            {
                string ChannelString = prop.ChannelString(i);
                BelmeVan.IChannel channel = seq.FindSEChannel(ChannelString);
                EventTracks[i] = new SeqEventCollectionSE(this, channel);
            }

            ShowInGrid = false;
        }

        public SequencePropSE(SequenceClass seq, BelmeVan.IChannel channel) 
            : base(null, seq)
        {
            EventTracks = new SeqEventCollectionSE[1];
            EventTracks[0] = new SeqEventCollectionSE(this, channel);
            ShowInGrid = false;
        }

        public override string PropName
        {
            get { 
                if(PropOrGroup != null)
                    return PropOrGroup.Name;

                return EventTracks[0].GridDisplayName;
            }
        }
        public override string PropId
        {
            get { 
                if(PropOrGroup != null)
                    return PropOrGroup.id;

                return String.Empty;
            }
        }

        public override SeqEventCollectionBase GetEventTrack(int trackIdx)
        {
            return EventTracks[trackIdx];
        }
        
        public override void GetIntensityValue(int channelIdx, int tick, out byte intensity, out bool hasEffect)
        {
            byte[] IntensityData = EventTracks[channelIdx].IntensityData;

            if (IntensityData == null)
            {
                intensity = 0;
                hasEffect = false;
                return ;
            }

            // For traditional sequence data the custom effect is in the last intensity.
            // so the effect is always on.
            intensity = IntensityData[tick];

            hasEffect = true;
        }
        
        public override int EventTrackCount { get { return EventTracks.Count(); } }
        public override PropSequenceMethod SequenceMethod { get { return PropSequenceMethod.Traditional; } }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XmlTag);

            writer.WriteAttributeString("id", PropId);
            writer.WriteAttributeString("name", PropName);
            writer.WriteAttributeString("ShowInGrid", ShowInGrid.ToString());

            writer.WriteEndElement();
        }

        public override void ReadXml (XmlReader reader)
        {
            reader.MoveToContent();
            string readShowInGridAttr = reader.GetAttribute("ShowInGrid");

            if (!String.IsNullOrEmpty(readShowInGridAttr))
                ShowInGrid = Convert.ToBoolean(readShowInGridAttr);
        }
    }

    #endregion  
}
