// Stands in for the host suite's sequence engine (a COM library in the suite): reads and writes a
// plain XML sequence file (format: README) for both .lms and .las files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace BelmeVan
{
    public interface EffectEvent
    {
        int startCentisecond { get; }
        int endCentisecond { get; }
        int StartIntensityPercent { get; }
        int EndIntensityPercent { get; }
        enumEffectType EffectType { get; }
    }

    public interface ChannelGroupNodeSnapshot
    {
    }

    [ComVisible(true)]
    [ProgId("WellaVex.Sequence")]
    public class Sequence
    {
        private List<SequenceTrack> m_Tracks;
        private List<SequenceTimingGrid> m_TimingGrids;

        public string MusicFilename { get; private set; }
        public bool HasMusicFile { get { return !String.IsNullOrEmpty(MusicFilename); } }
        public int TrackCount { get { return m_Tracks.Count; } }
        public int TimingGridCount { get { return m_TimingGrids.Count; } }

        public ITrack Track(int index) { return m_Tracks[index]; }
        public ITimingGrid TimingGrid(int index) { return m_TimingGrids[index]; }

        public void Load(string filename)
        {
            XElement root = XDocument.Load(filename).Root;
            MusicFilename = (string)root.Attribute("music");
            m_TimingGrids = root.Elements("TimingGrid").Select(x => new SequenceTimingGrid(x)).ToList();
            m_Tracks = root.Elements("Track").Select(x => (SequenceTrack)SequenceChannelGroup.Read(x)).ToList();
        }

        public void Save(string filename)
        {
            new XElement("Sequence", HasMusicFile ? new XAttribute("music", MusicFilename) : null,
                m_TimingGrids.Select(g => g.ToXml()), m_Tracks.Select(t => t.ToXml())).Save(filename);
        }
    }
}
