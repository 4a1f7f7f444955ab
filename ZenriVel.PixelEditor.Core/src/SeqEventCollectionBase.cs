using System;
using System.Text;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Base for one event track of a prop, with recalc tracking and conversion to preview strings.
    /// </summary>
    public abstract class SeqEventCollectionBase : IDisposable
    {
        protected bool m_RecalcIntensity = true;
        protected DateTime m_LastCalcTime = DateTime.MinValue;

        /// <summary>
        /// This routine returns the index of the event that occurs immediately BEFORE the start time given.
        /// 
        /// It may be -1 if the start time is before the first event, or the very last event if the start time 
        /// is absolutely past the last event
        /// </summary>
        /// <param name="startCSec"></param>
        /// <returns></returns>
        public abstract int FindEffectEventIndex(int startCSec);

        public abstract void GetEvent(int eventIndex, out int startCSec, out int endCSec, out int startIntensity, out int endIntensity, out String effect);

        public abstract int EventCount { get; }
        /// <summary>
        /// returns false if we're a migrated channel
        /// </summary>
        public abstract bool SequencedByPixelEditor { get; }
        public String GridDisplayName { get; internal set; }

        public abstract void CalculateIntensityValues();

        public abstract IPropOrGroup PropOrGroup { get; }

        public abstract bool NeedsRecalc();

        public abstract void Dispose();

        /// <summary>
        /// Midpoint are in percent
        /// </summary>
        private Int32 MidIntensity(Int32 startCSec, Int32 midCSec, Int32 endCSec, Int32 startInt, Int32 endInt)
        {
            // Straight-line interpolation between the event's endpoints, for example 0..100 over
            // 0..200 cs gives 50 at 100 cs. A zero-length event makes tDiff 0, and the conversion
            // then throws.
            double intDiff = endInt - startInt;
            double tDiff = endCSec - startCSec;
            return Convert.ToInt32((intDiff / tDiff) * (midCSec - startCSec) + startInt);
        }
        /// <summary>
        /// This routine converts the event track into a capture string that can be used by previewanimations.
        /// </summary>
        public string Events2String(Int32 startCapture, Int32 endCapture)
        {
            Int32 startCSec, endCSec, startIntensity, endIntensity;
            string effect;
            StringBuilder sb = new StringBuilder();

            // First entry is the size of the capture array
            sb.Append(endCapture - startCapture);

            // Starts from the event just before the window so that an event already running into
            // the window is included; -1 is clamped to 0.
            Int32 i = Math.Max(0, FindEffectEventIndex(startCapture));

            while (i < EventCount)
            {
                GetEvent(i, out startCSec, out endCSec, out startIntensity, out endIntensity, out effect);
                // Stops at the first event starting at or after the window end, which relies on
                // events being sorted by start time.
                if (startCSec >= endCapture)
                    break;
                if (endCSec <= startCapture || (startIntensity == 0 && endIntensity == 0))
                {
                    // Skip ahead this event is (a) before our window or (b) has zero intensities
                    i++;
                    continue;
                }
                // Effects below intensity must have their effect names converted
                if (effect == "EFFECT_TYPE_INTENSITY" || effect == "EFFECT_TYPE_SHIMMER" || effect == "EFFECT_TYPE_TWINKLE" || effect == "EFFECT_TYPE_DMX_INTENSITY")
                {
                    // Plain intensity-type effects have no pixel effect, so they are shown as a
                    // full white colour wash.
                    effect = "Mix_Average|0|0|colorwash:FFFFFFFF,FFFFFFFF,1:full,full,none,12|none::";
                }
                sb.Append("^");
                // The four branches cover an event that spans the whole window, sits inside it,
                // overlaps its start, or overlaps its end. Each segment is written as
                // start/end/startInt/endInt/effect, with times relative to startCapture and
                // clipped ends interpolated.
                if (startCSec < startCapture && endCSec > endCapture)
                {
                    sb.Append("0/");
                    sb.Append(endCapture - startCapture);
                    sb.Append("/");
                    sb.Append(MidIntensity(startCSec, startCapture, endCSec, startIntensity, endIntensity));
                    sb.Append("/");
                    sb.Append(MidIntensity(startCSec, endCapture, endCSec, startIntensity, endIntensity));
                    sb.Append("/");
                    sb.Append(effect);
                }
                else if (startCSec >= startCapture && endCSec <= endCapture)
                {
                    sb.Append(startCSec - startCapture);
                    sb.Append("/");
                    sb.Append(endCSec - startCapture);
                    sb.Append("/");
                    sb.Append(startIntensity);
                    sb.Append("/");
                    sb.Append(endIntensity);
                    sb.Append("/");
                    sb.Append(effect);
                }
                else if (startCSec < startCapture)
                {
                    sb.Append("0/");
                    sb.Append(endCSec - startCapture);
                    sb.Append("/");
                    sb.Append(MidIntensity(startCSec, startCapture, endCSec, startIntensity, endIntensity));
                    sb.Append("/");
                    sb.Append(endIntensity);
                    sb.Append("/");
                    sb.Append(effect);
                }
                else if (endCSec > endCapture)
                {
                    sb.Append(startCSec - startCapture);
                    sb.Append("/");
                    sb.Append(endCapture - startCapture);
                    sb.Append("/");
                    sb.Append(startIntensity);
                    sb.Append("/");
                    sb.Append(MidIntensity(startCSec, endCapture, endCSec, startIntensity, endIntensity));
                    sb.Append("/");
                    sb.Append(effect);
                }
                i++;
            }
            return sb.ToString();
        }

        internal void SetRecalcFlag()
        {
            m_RecalcIntensity = true;
        }

        public override String ToString()
        {
            return GridDisplayName;
        }
    }
}
