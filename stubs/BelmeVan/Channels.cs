// Stands in for the host suite's sequence engine (a COM library in the suite): the tracks, channel
// groups, channels and effect events of a sequence file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BelmeVan
{
    internal class SequenceChannelGroup : IChannelGroup
    {
        protected readonly List<SequenceChannelGroup> Children = new List<SequenceChannelGroup>();

        public SequenceChannelGroup(enumChannelGroupType type) { ChannelGroupType = type; }

        public enumChannelGroupType ChannelGroupType { get; private set; }
        public string Name { get; set; }
        public int ChannelGroupCount { get { return Children.Count; } }
        public IChannelGroup channelGroup(int index) { return Children[index]; }

        // Track, Group (a channel list), RGB (three channels) and Channel elements nest as in the file.
        internal static SequenceChannelGroup Read(XElement x)
        {
            SequenceChannelGroup group;
            switch (x.Name.LocalName)
            {
                case "Track": group = new SequenceTrack((int)x.Attribute("length")); break;
                case "Channel": group = new SequenceChannel(x); break;
                case "RGB": group = new SequenceChannelGroup(enumChannelGroupType.CHANNEL_GROUP_TYPE_RGB_CHANNEL); break;
                default: group = new SequenceChannelGroup(enumChannelGroupType.CHANNEL_GROUP_TYPE_CHANNEL_LIST); break;
            }
            group.Name = (string)x.Attribute("name");
            group.Children.AddRange(x.Elements().Where(e => e.Name != "Event").Select(Read));
            return group;
        }

        internal virtual XElement ToXml()
        {
            return new XElement(ChannelGroupType == enumChannelGroupType.CHANNEL_GROUP_TYPE_RGB_CHANNEL ? "RGB" : "Group",
                new XAttribute("name", Name), Children.Select(c => c.ToXml()));
        }
    }

    internal class SequenceTrack : SequenceChannelGroup, ITrack
    {
        public SequenceTrack(int totalCentiseconds) : base(enumChannelGroupType.CHANNEL_GROUP_TYPE_TRACK)
        {
            TotalCentiseconds = totalCentiseconds;
        }

        public int TotalCentiseconds { get; set; }

        internal override XElement ToXml()
        {
            return new XElement("Track", new XAttribute("name", Name), new XAttribute("length", TotalCentiseconds),
                Children.Select(c => c.ToXml()));
        }
    }

    internal class SequenceChannel : SequenceChannelGroup, IChannel
    {
        private const string DevicePrefix = "DEVICE_TYPE_", EffectPrefix = "EFFECT_TYPE_";
        private List<SequenceEffectEvent> m_Events;
        private readonly int m_Color;

        public SequenceChannel(XElement x) : base(enumChannelGroupType.CHANNEL_GROUP_TYPE_CHANNEL)
        {
            DeviceType = (enumDeviceType)Enum.Parse(typeof(enumDeviceType), DevicePrefix + (string)x.Attribute("device"));
            Network = (int)x.Attribute("network");
            Unit = (byte)(int)x.Attribute("unit");
            Circuit = (int)x.Attribute("circuit");
            m_Color = Convert.ToInt32((string)x.Attribute("color"), 16);
            m_Events = x.Elements("Event").Select(e => new SequenceEffectEvent(
                (enumEffectType)Enum.Parse(typeof(enumEffectType), EffectPrefix + (string)e.Attribute("type")),
                (int)e.Attribute("start"), (int)e.Attribute("end"),
                (int)e.Attribute("startIntensity"), (int)e.Attribute("endIntensity"))).ToList();
        }

        public enumDeviceType DeviceType { get; set; }
        public int Network { get; set; }
        public byte Unit { get; set; }
        public int Circuit { get; set; }
        public string DeviceTypeName { get { return DeviceType.ToString().Substring(DevicePrefix.Length); } }
        public bool PhysicalSettingsAreComplete { get { return DeviceType != enumDeviceType.DEVICE_TYPE_NONE && Circuit > 0; } }
        public byte ColorRed { get { return (byte)(m_Color >> 16); } }
        public byte ColorGreen { get { return (byte)(m_Color >> 8); } }
        public byte ColorBlue { get { return (byte)m_Color; } }

        public int EffectEventCount { get { return m_Events.Count; } }
        public EffectEvent EffectEvent(int index) { return m_Events[index]; }

        /// <summary>The last event starting at or before the centisecond; -1 if none.</summary>
        public int FindEffectEventIndex(int centisecond)
        {
            return m_Events.FindLastIndex(e => e.startCentisecond <= centisecond);
        }

        /// <summary>
        /// The new event replaces whatever lay between its start and end (events across either end
        /// are cut there); an event that is zero at both ends leaves the range empty.
        /// </summary>
        public void ApplyEffect(enumEffectType EffectType, ChannelGroupNodeSnapshot startSnapshot, ChannelGroupNodeSnapshot endSnapshot,
            int startCentisecond, int endCentisecond, int StartIntensity, int EndIntensity, bool background, bool foreground)
        {
            List<SequenceEffectEvent> events = new List<SequenceEffectEvent>();
            foreach (SequenceEffectEvent e in m_Events)
            {
                if (e.endCentisecond <= startCentisecond || e.startCentisecond >= endCentisecond)
                {
                    events.Add(e);
                    continue;
                }
                if (e.startCentisecond < startCentisecond)
                    events.Add(e.Part(e.startCentisecond, startCentisecond));
                if (e.endCentisecond > endCentisecond)
                    events.Add(e.Part(endCentisecond, e.endCentisecond));
            }
            if (StartIntensity != 0 || EndIntensity != 0)
                events.Add(new SequenceEffectEvent(EffectType, startCentisecond, endCentisecond, StartIntensity, EndIntensity));
            m_Events = events.OrderBy(e => e.startCentisecond).ToList();
        }

        internal override XElement ToXml()
        {
            return new XElement("Channel", new XAttribute("name", Name),
                new XAttribute("device", DeviceTypeName), new XAttribute("network", Network),
                new XAttribute("unit", Unit), new XAttribute("circuit", Circuit), new XAttribute("color", m_Color.ToString("X6")),
                m_Events.Select(e => new XElement("Event",
                    new XAttribute("start", e.startCentisecond), new XAttribute("end", e.endCentisecond),
                    new XAttribute("startIntensity", e.StartIntensityPercent), new XAttribute("endIntensity", e.EndIntensityPercent),
                    new XAttribute("type", e.EffectType.ToString().Substring(EffectPrefix.Length)))));
        }
    }

    internal class SequenceEffectEvent : EffectEvent
    {
        public SequenceEffectEvent(enumEffectType type, int start, int end, int startIntensity, int endIntensity)
        {
            EffectType = type;
            startCentisecond = start;
            endCentisecond = end;
            StartIntensityPercent = startIntensity;
            EndIntensityPercent = endIntensity;
        }

        public int startCentisecond { get; private set; }
        public int endCentisecond { get; private set; }
        public int StartIntensityPercent { get; private set; }
        public int EndIntensityPercent { get; private set; }
        public enumEffectType EffectType { get; private set; }

        /// <summary>The piece of this event between two centiseconds, its intensities taken off the ramp.</summary>
        internal SequenceEffectEvent Part(int start, int end)
        {
            return new SequenceEffectEvent(EffectType, start, end, IntensityAt(start), IntensityAt(end));
        }

        private int IntensityAt(int centisecond)
        {
            return StartIntensityPercent + (EndIntensityPercent - StartIntensityPercent) * (centisecond - startCentisecond) / (endCentisecond - startCentisecond);
        }
    }
}
