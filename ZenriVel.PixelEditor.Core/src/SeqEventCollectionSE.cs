/*
 * Turns a sequencer channel's effect events into one intensity byte per tick, caches them in
 * IntensityData and rebuilds the cache when NeedsRecalc reports it stale. The event accessors pass
 * the channel's events through to the base collection, and a null channel behaves as an empty
 * event list. The calculation runs under a lock on the sequence prop.
 */
using System;
using System.Linq;
using BelmeVan;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core {
    /// <summary>
    /// A collection of SE effect events for a prop. The events are controlled by interfacing with the
    /// SE sequencer, Zenrivelpro.exe.
    /// </summary>
    public class SeqEventCollectionSE : SeqEventCollectionBase {

        private IChannel m_LORchannel; // the channel within the sequence
        private const int twinkleperiod = 400;
        internal byte[] IntensityData = null;
        static readonly Random random = new Random();

        public SeqEventCollectionSE(SequencePropSE seqProp, IChannel channel) {
            SeqProp = seqProp;
            m_LORchannel = channel;
            var channelName = (channel == null) ? "no matching channel" : channel.Name;
            // The display name is the prop name and channel name, or only the channel text when
            // there is no prop.
            GridDisplayName = (PropOrGroup == null) ? channelName : (PropOrGroup.Name + ": " + channelName);
        }

        public IChannel LORchannel { get { return m_LORchannel; } }
        public new SequencePropSE SeqProp { get; private set; }

        protected SequenceClass Sequence { get { return SeqProp.Sequence; } }

        public override IPropOrGroup PropOrGroup {
            get { return SeqProp.PropOrGroup; }
        }

        public override bool SequencedByPixelEditor {
            get { return false; }
        }

        public override int FindEffectEventIndex(int startCSec) {
            return (m_LORchannel == null) ? -1 : m_LORchannel.FindEffectEventIndex(startCSec);
        }

        public override void GetEvent(int eventIndex, out int startCSec, out int endCSec, out int startIntensity, out int endIntensity, out string effect) {
            var evt = m_LORchannel.EffectEvent(eventIndex);
            startCSec = evt.startCentisecond;
            endCSec = evt.endCentisecond;
            startIntensity = evt.StartIntensityPercent;
            endIntensity = evt.EndIntensityPercent;
            // The effect type is returned as its enum name.
            effect = evt.EffectType.ToString();
        }

        public override int EventCount {
            get { return (m_LORchannel == null) ? 0 : (m_LORchannel.EffectEventCount); }
        }

        public override bool NeedsRecalc() {
            return m_RecalcIntensity // caller requested a recalc
                   || IntensityData == null // no intensity data exists
                   || IntensityData.Length != Sequence.TotalTicks // sequence has changed
                   || (PropOrGroup != null && PropOrGroup.LastInitTime > m_LastCalcTime); // prop has changed
        }

        public override void CalculateIntensityValues() {
            lock (SeqProp) {
                // A fresh array starts all zero, so ticks covered by no event stay dark.
                IntensityData = new byte[Sequence.TotalTicks];
                if (PropOrGroup != null && LORchannel != null) {
                    for (int idx = 0 ; idx < LORchannel.EffectEventCount ; ++idx) {
                        var evt = m_LORchannel.EffectEvent(idx);
                        var startCenti = evt.startCentisecond;
                        // The end is clipped to the sequence length so the tick loop stays inside
                        // the array.
                        var endCenti = Math.Min(Sequence.TotalCentiseconds, evt.endCentisecond);
                        int startIntensity = evt.StartIntensityPercent;
                        int endIntensity = evt.EndIntensityPercent;
                        // Events that are zero at both ends are skipped because the array already
                        // holds zero there.
                        if (startIntensity != 0 || endIntensity != 0) {
                            // Centiseconds times 10 gives milliseconds, divided into ticks: with a
                            // TimerMilliseconds of 50, centisecond 250 is 2500 ms, which is tick
                            // 50.
                            var startTick = startCenti * 10 / (int)EffectBaseClass.TimerMilliseconds;
                            var endTick = endCenti * 10 / (int)EffectBaseClass.TimerMilliseconds;
                            var evtticks = endTick - startTick;
                            var intensityrange = endIntensity - startIntensity;
                            switch (evt.EffectType) {
                            case enumEffectType.EFFECT_TYPE_INTENSITY:
                            case enumEffectType.EFFECT_TYPE_DMX_INTENSITY:
                                for (var tick = 0 ; tick < evtticks ; ++tick) {
                                    // A linear ramp from start to end percent, scaled to 0..255.
                                    // The +0.01 absorbs floating error: 100 × 2.55 is
                                    // 254.99999999999997, which would truncate to 254 without it.
                                    var intensity = Math.Min(255, (int)((((double)tick / evtticks) * intensityrange + startIntensity) * 2.55 + 0.01));
                                    IntensityData[startTick + tick] = (byte)intensity;
                                }
                                break;
                            case enumEffectType.EFFECT_TYPE_TWINKLE: {
                                    // The twinkle starts randomly on or off and flips after a
                                    // random 100..499 ms, converted to ticks; while lit is 0 the
                                    // ramp value is multiplied to zero. Because the Random is
                                    // shared and static, each recalculation produces a different
                                    // pattern.
                                    int lit = random.Next(2);
                                    int twinktick = ((random.Next(twinkleperiod) + 100) / (int)EffectBaseClass.TimerMilliseconds);
                                    for (var tick = 0 ; tick < evtticks ; ++tick) {
                                        var intensity = Math.Min(255, (int)((((double)(tick) / evtticks) * intensityrange + startIntensity) * 2.55 + 0.01) * lit);
                                        IntensityData[startTick + tick] = (byte)intensity;
                                        --twinktick;
                                        if (twinktick <= 0) {
                                            lit = 1 - lit;
                                            twinktick = ((random.Next(twinkleperiod) + 100) / (int)EffectBaseClass.TimerMilliseconds);
                                        }
                                    }
                                    break;
                                }
                            case enumEffectType.EFFECT_TYPE_SHIMMER: {
                                    for (var tick = 0 ; tick < evtticks ; ++tick) {
                                        // Parity is taken from the absolute tick, so odd ticks are
                                        // lit and even ticks dark, and neighbouring shimmer events
                                        // stay in phase.
                                        var lit = (startTick + tick) & 1;
                                        var intensity = Math.Min(255, (int)((((double)(tick) / evtticks) * intensityrange + startIntensity) * 2.55 + 0.01)*lit);
                                        IntensityData[startTick + tick] = (byte)intensity;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                // Clearing the flag and stamping the time lets NeedsRecalc detect a later prop
                // reinitialisation through LastInitTime.
                m_RecalcIntensity = false;
                m_LastCalcTime = DateTime.UtcNow;
            }
        }

        public override void Dispose() {
            SeqProp = null;
            m_LORchannel = null;
        }
    }
}
