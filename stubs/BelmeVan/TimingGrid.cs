// Stands in for the host suite's sequence engine (a COM library in the suite): a timing grid of a
// sequence file, fixed (a mark every interval) or free-form (its marks kept in the file).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BelmeVan
{
    /// <summary>
    /// Mark i spans from its centisecond to the next mark's, the last one to the limit. The first
    /// mark is always at 0; index Count stands for the limit itself.
    /// </summary>
    internal class SequenceTimingGrid : ITimingGrid
    {
        private readonly int m_Interval; // 0 for a free-form grid
        private readonly List<int> m_Marks;
        private int m_Limit = -1;

        public SequenceTimingGrid(XElement x)
        {
            Name = (string)x.Attribute("name");
            m_Interval = (int?)x.Attribute("interval") ?? 0;
            m_Marks = IsFixed ? new List<int>() : ((string)x.Attribute("marks"))
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).Union(new[] { 0 }).OrderBy(m => m).ToList();
        }

        public string Name { get; set; }
        public bool IsFixed { get { return m_Interval > 0; } }
        public bool CanInsertTiming { get { return !IsFixed; } }
        public bool CanDeleteTiming { get { return !IsFixed; } }
        public bool CanDragTiming { get { return !IsFixed; } }

        // A fixed grid lays its marks out for the limit it is asked with.
        private List<int> Marks(int centisecondLimit)
        {
            if (IsFixed && centisecondLimit != m_Limit)
            {
                m_Limit = centisecondLimit;
                m_Marks.Clear();
                for (int cs = 0; cs < centisecondLimit; cs += m_Interval)
                    m_Marks.Add(cs);
            }
            return m_Marks;
        }

        /// <summary>The number of marks before the limit.</summary>
        public int this[int centisecondLimit]
        {
            get { return FindTimingIndex(centisecondLimit - 1, centisecondLimit) + 1; }
        }

        /// <summary>The last mark at or before the centisecond.</summary>
        public int FindTimingIndex(int centisecond, int centisecondLimit)
        {
            int i = Marks(centisecondLimit).BinarySearch(centisecond);
            return i >= 0 ? i : ~i - 1;
        }

        public int FindClosestTimingIndex(int centisecond, int centisecondLimit)
        {
            int i = FindTimingIndex(centisecond, centisecondLimit);
            return startCentisecond(i + 1, centisecondLimit) - centisecond < centisecond - startCentisecond(i, centisecondLimit) ? i + 1 : i;
        }

        public int startCentisecond(int index, int centisecondLimit)
        {
            return index < this[centisecondLimit] ? m_Marks[index] : centisecondLimit;
        }

        public int endCentisecond(int index, int centisecondLimit)
        {
            return startCentisecond(index + 1, centisecondLimit);
        }

        public void AddTiming(int centisecond, int snapCentiseconds, int centisecondLimit)
        {
            int i = m_Marks.BinarySearch(centisecond);
            if (i < 0)
                m_Marks.Insert(~i, centisecond);
        }

        public void DeleteTimingAtIndex(int index, int centisecondLimit)
        {
            if (index > 0 && index < this[centisecondLimit])
                m_Marks.RemoveAt(index);
        }

        public void DragTiming(int index, int centisecond, int centisecondLimit)
        {
            m_Marks[index] = centisecond;
        }

        internal XElement ToXml()
        {
            return new XElement("TimingGrid", new XAttribute("name", Name),
                IsFixed ? new XAttribute("interval", m_Interval) : new XAttribute("marks", String.Join(" ", m_Marks)));
        }
    }
}
