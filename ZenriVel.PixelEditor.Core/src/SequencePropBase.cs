using System;
using System.Collections.Generic;
using System.Xml;

namespace ZenriVel.PixelEditor.Core
{
    using BelmeVan;

    /// <summary>
    /// Base for a prop or group in the sequence, owning its event tracks and the groups it belongs
    /// to.
    /// </summary>
    public abstract class SequencePropBase : IDisposable
    {
        public SequencePropBase(IPropOrGroup prop, SequenceClass seq)
        {
            PropOrGroup = prop;
            Sequence = seq;
            DisplayChildren = false;
        }

        public IPropOrGroup PropOrGroup { get; private set; }
        public SequenceClass Sequence { get; private set; }
        public List<SequencePropOffset> ParentGroups = new List<SequencePropOffset>();
        public bool ShowInGrid { get; set; }
        public bool DisplayChildren { get; set; }

        public const String XmlTag = "SeqProp";

        public abstract SeqEventCollectionBase GetEventTrack(int trackIdx);
        public abstract int EventTrackCount { get; }
        public virtual String PropName { get { return PropOrGroup.Name; } }
        public virtual String PropId { get { return PropOrGroup.id; } }
        public abstract PropSequenceMethod SequenceMethod { get; }

        public int BufferSize()
        {
            // Zero when the prop has been disposed.
            return (null == PropOrGroup)? 0 : PropOrGroup.BufferHt * PropOrGroup.BufferWi;
        }


        public byte GetCompositeIntensity(int channelIdx, int tick)
        {
            bool Has = false;
            byte MaxVal, GVal;
            GetIntensityValue(channelIdx, tick, out MaxVal, out Has);
            // Parent groups are checked only while no effect has been found yet; the first source
            // that reports one stops the search, and the brightest value seen so far wins.
            for (int i = 0; i < ParentGroups.Count && !Has; i++)
            {
                ParentGroups[i].GetIntensityValue(channelIdx, tick, out GVal, out Has);
                MaxVal = Math.Max(MaxVal, GVal);
            }
            return MaxVal;
        }
        public bool NeedsRecalc()
        {
            bool rc = false;
            for (int i = 0; i < EventTrackCount; i++)
            {
                // The || short-circuits, so once one track needs a recalc the later tracks are not
                // queried.
                rc = rc || GetEventTrack(i).NeedsRecalc();
            }
            return rc;
        }

        /// <summary>
        /// This routine is called when internal XML settings, such as Group type or an arm length, are 
        /// modified within the RALLEREX property object, or when a prop is re-assigned being a new set of physical channels.
        /// 
        /// In this case we need to re-create some of the calculators, notably the group assimilator and the arm models,
        /// so that next the gridded effect events are re-calculated their next time to show in the grid.
        /// 
        /// We cannot call this routine while a tick is being calculated in another thread.
        /// </summary>
        internal void UpdatePropOrGroup(IPropOrGroup newPropOrGroup)
        {
            PropOrGroup = newPropOrGroup;
            for (int i = 0; i < EventTrackCount; i++)
            {
                GetEventTrack(i).SetRecalcFlag();
            }
        }

        public override String ToString()
        {
            return PropName;
        }

        public void Dispose()
        {
            // Disposes every track, then drops the references, so the object cannot be used
            // afterwards.
            for (int i = 0; i < EventTrackCount; i++)
            {
                GetEventTrack(i).Dispose();
            }
            PropOrGroup = null;
            Sequence = null;
        }

        public abstract void GetIntensityValue(int channelIdx, int tick, out byte intensity, out bool hasEffect);
        public abstract void WriteXml(XmlWriter writer);
        public abstract void ReadXml(XmlReader reader);



    }
}
