/*
 * Combines several props into one group that effects render across as a single buffer. The members
 * in m_PropList set the buffer size: side by side, stacked, or, in the Preview arrangement, the
 * union of their boundary boxes scaled by PreviewResMultiplier. Reading XML fills only m_PropIds,
 * so InitPropList must run afterwards against a PreviewClass to turn those ids into props.
 * UpdateProps always raises OnUpdate, while UpdateBoundaries raises it only when the buffer size
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ZenriVel.DotNetShared;
using System.Linq;

namespace ZenriVel.PixelEditor.Core {
    public class PropGroup : SharedObjectBase, IPropOrGroup {
        /// <summary>
        /// Resolved members in channel order; ChannelOffset and TotalChannels walk this list, and
        /// GetPropList hands out the live list itself, so callers' changes alter the group.
        /// </summary>
        protected readonly List<PropClass> m_PropList = new List<PropClass>();
        /// <summary>
        /// Ids read by ReadXmlCollections, held until InitPropList looks them up.
        /// </summary>
        protected readonly List<string> m_PropIds = new List<string>();

        public PropGroup() : base(null) {
            EffectBulbSize = 1;
            PreviewResFactor = 1;
        }

        public PropGroup(string newid) : base(newid) {
            EffectBulbSize = 1;
            PreviewResFactor = 1;
        }

        public PropGroupArrangement Arrangement { get; set; }
        public int EffectBulbSize { get; set; }
        public int PreviewResFactor { get; set; }
        /// <summary>
        /// Boundary units to preview buffer pixels: a factor of 2 gives 50 pixels per unit.
        /// </summary>
        public int PreviewResMultiplier {
            get { return PreviewResFactor * 25;  }
        }

        public event EventHandler OnUpdate;
        protected virtual void OnGroupUpdate(EventArgs e) {
            if (OnUpdate != null) {
                OnUpdate(this, e);
            }
        }

        /// <summary>
        /// Appends without recomputing boundaries or raising OnUpdate; call UpdateBoundaries
        /// afterwards if the Preview size must follow.
        /// </summary>
        public void AddProp(PropClass prop) {
            m_PropList.Add(prop);
        }

        // IProp

        public PropSequenceMethod SequenceMethod { get { return PropSequenceMethod.PixelEditor; } }
        /// <summary>
        /// Horizontal takes the tallest member, Vertical adds heights, and Preview uses the
        /// boundary box; an arrangement not listed yields 0. Members 5 and 8 high give 8 for
        /// Horizontal and 13 for Vertical.
        /// </summary>
        public int BufferHt {
            get {
                int ht = 0;
                switch (Arrangement) {
                    case PropGroupArrangement.Horizontal:
                        foreach (var prop in m_PropList) {
                            ht = Math.Max(ht, prop.BufferHt);
                        }
                        break;
                    case PropGroupArrangement.Vertical:
                        foreach (var prop in m_PropList) {
                            ht += prop.BufferHt;
                        }
                        break;
                    case PropGroupArrangement.Preview:
                        // The +1 counts both edges: the empty-group box of height 2 at factor 1
                        // gives 2*25+1 = 51 rows.
                        ht = (int)(propBoundaryHeight * PreviewResMultiplier) + 1;
                        break;
                }
                return ht;
            }
        }

        /// <summary>
        /// Mirror of BufferHt: members 10 and 20 wide give 30 for Horizontal and 20 for Vertical.
        /// </summary>
        public int BufferWi {
            get {
                int wi = 0;
                switch (Arrangement) {
                    case PropGroupArrangement.Horizontal:
                        foreach (var prop in m_PropList) {
                            wi += prop.BufferWi;
                        }
                        break;
                    case PropGroupArrangement.Vertical:
                        foreach (var prop in m_PropList) {
                            wi = Math.Max(wi, prop.BufferWi);
                        }
                        break;
                    case PropGroupArrangement.Preview:
                        wi = (int)(propBoundaryWidth * PreviewResMultiplier) + 1;
                        break;
                }
                return wi;
            }
        }

        [XmlIgnore]
        public float propBoundaryLeft { get; private set; }
        [XmlIgnore]
        public float propBoundaryRight { get; private set; }
        [XmlIgnore]
        public float propBoundaryBottom { get; private set; }
        [XmlIgnore]
        public float propBoundaryTop { get; private set; }

        public float propBoundaryWidth {
            get { return propBoundaryRight - propBoundaryLeft; }
        }

        public float propBoundaryHeight {
            get { return propBoundaryTop - propBoundaryBottom; }
        }

        /// <summary>
        /// Size is read before and after the recompute so OnUpdate fires only on a change; only
        /// Preview's size depends on the boundaries, so other arrangements never raise it here.
        /// </summary>
        public void UpdateBoundaries() {
            var oldWidth = BufferWi;
            var oldHeight = BufferHt;

            UpdateBoundariesPrivate();

            if (oldWidth != BufferWi || oldHeight != BufferHt) {
                OnGroupUpdate(EventArgs.Empty);
            }
        }

        private void UpdateBoundariesPrivate() {
            // An empty group falls back to the box from -1 to 1 on both axes.
            if (m_PropList.Count == 0) {
                propBoundaryLeft = -1f;
                propBoundaryRight = 1.0f;
                propBoundaryBottom = -1f;
                propBoundaryTop = 1.0f;
                return;
            }

            // Seeded inverted so the members set the box: one member spanning -0.5 to 0.3 gives
            // exactly that, though left can never end above 1 nor right below -1.
            propBoundaryLeft = 1f;
            propBoundaryRight = -1f;
            propBoundaryBottom = 1f;
            propBoundaryTop = -1f;
            foreach (var prop in m_PropList) {
                propBoundaryLeft = Math.Min(propBoundaryLeft, prop.propBoundaryLeft);
                propBoundaryRight = Math.Max(propBoundaryRight, prop.propBoundaryRight);
                propBoundaryBottom = Math.Min(propBoundaryBottom, prop.propBoundaryBottom);
                propBoundaryTop = Math.Max(propBoundaryTop, prop.propBoundaryTop);
            }
        }

        public PropStringType StringType { get { return PropStringType.RGB; } }

        public List<PropClass> GetPropList() {
            return m_PropList;
        }

        /// <summary>
        /// Built from resolved props, so ids InitPropList could not find are absent.
        /// </summary>
        public List<string> GetPropIdList() {
            return m_PropList.Select(prop => prop.id).ToList();
        }

        /// <summary>
        /// Replaces membership wholesale, stamps LastInitTime and always raises OnUpdate, unlike
        /// InitPropList.
        /// </summary>
        public void UpdateProps(IEnumerable<PropClass> propList) {
            m_PropList.Clear();
            m_PropList.AddRange(propList);
            LastInitTime = DateTime.UtcNow;
            UpdateBoundariesPrivate();
            OnGroupUpdate(EventArgs.Empty);
        }

        // IPropOrGroup
        public bool Contains(IPropOrGroup iprop) {
            // Only a PropClass can be a member; passing a group returns false.
            PropClass prop = iprop as PropClass;
            return prop != null && m_PropList.Contains(prop);
        }

        /// <summary>
        /// Sums channels of every member before prop, so the first member starts at 0; a prop not
        /// in the group gets the total of all channels.
        /// </summary>
        public int ChannelOffset(PropClass prop) {
            int channelOffset = 0;
            for (var ctr = 0; ctr < m_PropList.Count && m_PropList[ctr] != prop; ctr++) {
                channelOffset += m_PropList[ctr].TotalChannels();
            }
            return channelOffset;
        }

        public int PropCount {
            get { return m_PropList.Count; }
        }

        [XmlIgnore]
        public DateTime LastInitTime { get; private set; }

        public string ChannelString(int index) { return string.Empty; }

        public int TotalChannels() {
            int chans = 0;
            foreach (var prop in m_PropList) {
                chans += prop.TotalChannels();
            }
            return chans;
        }

        /// <summary>
        /// Writes only each member's id in a prop element, which ReadXmlCollections reads back.
        /// </summary>
        public override void WriteXmlCollections(XmlWriter writer) {
            foreach (var prop in m_PropList) {
                writer.WriteStartElement("prop");
                writer.WriteAttributeString("id", prop.id);
                writer.WriteEndElement();
            }
        }

        public override void ReadXmlCollections(XmlReader reader) {
            // Reads sibling start elements until the first other node; elements not named prop are
            // passed over unrecorded.
            while (reader.IsStartElement()) {
                switch (reader.Name) {
                    case "prop":
                        m_PropIds.Add(reader.GetAttribute("id"));
                        break;
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Keeps XML order, which fixes channel offsets, and drops ids with no matching prop
        /// without error.
        /// </summary>
        public void InitPropList(PreviewClass preview) {
            LastInitTime = DateTime.UtcNow;
            m_PropList.Clear();
            foreach (string id in m_PropIds) {
                var prop = preview.props.FindById(id);
                if (prop != null) {
                    m_PropList.Add(prop);
                }
            }
            UpdateBoundariesPrivate();
        }

        string IPropOrGroup.id { get { return base.id; } }

        string IPropOrGroup.Name { get { return base.Name; } }
    }

}
