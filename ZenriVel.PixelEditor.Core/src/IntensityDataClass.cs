using System;
using System.Collections.Generic;


namespace ZenriVel.PixelEditor.Core
{
    using BelmeVan;

    /// <summary>
    /// Holds one byte array per tick, each ChannelCount wide, plus a per-tick flag saying whether
    /// any effect covered that tick.
    /// </summary>
    public class IntensityDataClass : IDisposable
    {
        private List<byte[]> m_IntensityData = new List<byte[]>();
        private bool[] m_HasEffect;
        private DateTime m_LastClearTime = DateTime.MinValue;

        /// <summary>
        /// This routine sizes and zeros our IntensityData array if need be.  If the right number of
        /// ticks with the right channelcount is found already then this avoids re-allocating new arrays in
        /// many circumstances.
        /// 
        /// Do not call this routine from more than one thread at a time.
        /// </summary>
        /// <param name="totalTicks"></param>
        /// <param name="PropOrGroup"></param>
        public void Clear(int totalTicks, IPropOrGroup PropOrGroup)
        {
            int channelCount = PropOrGroup.TotalChannels();
            // Reuses the existing arrays only when the size matches and the prop has not been
            // re-initialised since the last clear; otherwise the whole list is rebuilt.
            if (totalTicks == TotalTicks && channelCount == ChannelCount && (PropOrGroup.LastInitTime <= m_LastClearTime))
            {
                foreach (var tickData in m_IntensityData)
                {
                    Array.Clear(tickData, 0, tickData.Length);
                }
            }
            else
            {
                m_IntensityData.Clear();
                for (int i = 0; i < totalTicks; i++)
                {
                    m_IntensityData.Add(new byte[channelCount]);
                }
            }
            // The effect flags are always reallocated, so they never carry over from an earlier
            // clear.
            m_HasEffect = new bool[totalTicks];
            // m_LastClearTime is never updated here, so the reuse test compares LastInitTime
            // against DateTime.MinValue.
            ChannelCount = channelCount;
        }


        /// <summary>
        /// The number of total channels in this data object.
        /// 
        /// This is always equal to the width*height of the PropOrGroup given the last time Clear was called.
        /// </summary>
        public int ChannelCount { get; private set; }

        /// <summary>
        /// The total number of ticks in this data object.  it is always equal to the total number of ticks
        /// in the sequence.  It is NOT necessarily equal to the amount of effect data on a prop.
        /// </summary>
        public int TotalTicks { get { return m_IntensityData.Count; } }

        public byte GetIntensity(int tick, int channel)
        {
            // A tick past the end reads as dark rather than throwing; a channel index outside the
            // buffer still throws.
            if (tick >= TotalTicks)
                return 0;
            return m_IntensityData[tick][channel];
        }

        public void SetEffectFlag(int tick, bool hasEffect)
        {
            // Writes past the last tick are silently dropped.
            if (tick < TotalTicks)
            {
                m_HasEffect[tick] = hasEffect;
            }
        }

        public bool HasEffect(int tick)
        {
            if (tick >= TotalTicks)
                return false;
            return m_HasEffect[tick];
        }

        public byte[] GetTick(int tick)
        {
            // Callers must handle null for a tick beyond the buffer; the array returned is the
            // live buffer, not a copy.
            if (tick >= m_IntensityData.Count)
                return null;
            return m_IntensityData[tick];
        }

        /// <summary>
        /// This member allows us to destroy the intensity data list from time to time
        /// to save memory footprint, even though technically there's nothing really bad 
        /// about retaining the object.
        /// 
        /// It is assumed that the actual hardware intensity output will occur immediately after this data
        /// is reconstituted by calling GetIntensityData as this routine does not fully reset the object.
        /// </summary>
        public void Dispose()
        {
            // After this, TotalTicks is 0 and HasEffect throws until Clear is called again.
            m_IntensityData.Clear();
            m_HasEffect = null;
        }
    }
}
