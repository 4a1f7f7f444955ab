/*
 * Two effect generators each render into their own buffer every tick, and GetMixedColor combines
 * the pixel pair by mix type and percent, then applies sparkle and the brightness mode. DoTick
 * advances a shared brightness counter and fade factor that later color reads depend on, so colors
 * for a frame should be read after that frame's DoTick. Assigning a prop or group reallocates both
 * buffers at its size and subscribes to its update event so they are reallocated again on change;
 * Dispose drops that subscription. Settings round-trip through a pipe-separated string and can
 * also be imported from a key=value parameter array.
 */
namespace ZenriVel.PixelEditor.Core {
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using ZenriVel.PixelEditor.Effects;
    using ZenriVel.DotNetShared;
    using System.Linq;

    /// <summary>
    /// Contains two effects to be mixed into a single output color
    /// </summary>
    public class rgbEffectsMixClass : IPropPlayback, IDisposable {
        /// <summary>
        /// Top of the manual brightness scale: GetMixedColor darkens by BrightnessModeValue / 20,
        /// so 10 gives 0.5; it is also the value stored whenever brightness is full.
        /// </summary>
        private const int BrightnessModeValueMax = 20;
        /// <summary>
        /// In strobe mode a pixel is black while brightnessState is below 60. With
        /// BrightnessModeValue 7 the state runs 7, 14 … 56 (black), 63 (lit), then wraps to 3 and
        /// becomes 10 (black), giving one lit tick per cycle.
        /// </summary>
        private const long strobeLimit = 60L;

        private int m_MixPercent = 0;
        private IntRange m_Sparkle = new IntRange(0,100);
        private MixBrightnessMode m_BrightnessMode = MixBrightnessMode.full;
        /// <summary>
        /// Index 0 is effect 1 (the left channel) and index 1 is effect 2 (the right channel); the
        /// array is fixed but each generator's buffer is replaced on resize.
        /// </summary>
        public readonly rgbEffectsClass[] EffectGenerators = new rgbEffectsClass[2] {new rgbEffectsClass(), new rgbEffectsClass()};
        /// <summary>
        /// Holds a per-pixel value that drives sparkle timing; it is resized together with the
        /// effect buffers.
        /// </summary>
        SparkleClass sparkleState = new SparkleClass(); // state for sparkle
        IPropOrGroup m_prop;
        /// <summary>
        /// Accumulates BrightnessModeValue once per DoTick and drives both strobe and fade;
        /// String2Parms resets it to 0.
        /// </summary>
        long brightnessState;
        float fadeFactor = 1f;

        public rgbEffectsMixClass() {}

        public rgbEffectsMixClass(IPropOrGroup prop) {
            PropOrGroup = prop;
        }

        public MixType MixType { get; set; }
        public int MixPercent {
            get { return m_MixPercent;}
            set { m_MixPercent = Math.Min(100, Math.Max(0,value));}
        }
        public IntRange Sparkle { get { return m_Sparkle; } }
        public MixBrightnessMode BrightnessMode {
            get { return m_BrightnessMode; }
            set { m_BrightnessMode = value; }
        }
        public int BrightnessModeValue { get; set; }

        /// <summary>
        /// The lock keeps unsubscribe, resize and resubscribe atomic against the update handler,
        /// which takes the same lock. Unhooking the old prop first stops its updates from resizing
        /// these buffers; a null value yields 0x0 buffers because BufferWi and BufferHt fall back
        /// to 0.
        /// </summary>
        public IPropOrGroup PropOrGroup {
            get { return m_prop; }
            set {
                lock (this) {
                    if (m_prop != null)
                        m_prop.OnUpdate -= m_prop_OnUpdate;
                    m_prop = value;
                    UpdatePropOrGroup();
                    if (m_prop != null)
                        m_prop.OnUpdate += m_prop_OnUpdate;
                } 
            }
        }

        private void m_prop_OnUpdate(object sender, EventArgs e) {
            lock (this) {
                UpdatePropOrGroup();
            }
        }

        /// <summary>
        /// Allocate buffers based on the new dimensions of the new Prop or Group.
        /// The buffers lose their state (e.g. effect) and must be re-initialized.
        /// </summary>
        void UpdatePropOrGroup() {
            // Only ExpectedTicks is carried into the new buffer, so the effect length survives a
            // resize while the rendered state does not.
            for (var i = 0 ; i < EffectGenerators.Length ; ++i) {
                long expectedticks = EffectGenerators[i].buffer.ExpectedTicks;
                EffectGenerators[i].buffer = new EffectBufferClass(BufferWi, BufferHt);
                EffectGenerators[i].buffer.ExpectedTicks = expectedticks;
            }
            sparkleState.InitBuffer(BufferWi,BufferHt);
        }

        public int BufferWi {
            get { return (PropOrGroup == null) ? 0 : PropOrGroup.BufferWi; }
        }
        public int BufferHt {
            get { return (PropOrGroup == null) ? 0 : PropOrGroup.BufferHt; }
        }

        public long tick { get; set; }

        /// <summary>
        /// A negative actualtick advances the tick by one; any other value jumps straight to it.
        /// </summary>
        public void DoTick(int actualtick = -1) {
            lock (this) {
                // Wrapping by modulo, not to zero, keeps the strobe cadence even when the step
                // does not divide 60.
                if (BrightnessMode == MixBrightnessMode.strobe && brightnessState >= strobeLimit) {
                    brightnessState %= strobeLimit;
                }
                brightnessState += BrightnessModeValue;
                // Maps the counter onto a sine wave scaled into 0..1: state 0 gives 0.5, and state
                // 78.5 (π/2 × 50) gives 1.0.
                fadeFactor = (float)(Math.Sin(brightnessState/50.0) / 2 + 0.5);
                tick = (actualtick < 0) ? tick + 1 : actualtick;
                for (int i = 0 ; i < EffectGenerators.Length ; ++i) {
                    EffectGenerators[i].Render(tick);
                }
            }
        }

        public void Restart() {
            // Set to -1 so the next argument-less DoTick renders tick 0.
            tick = -1;
            for (var i = 0 ; i < EffectGenerators.Length ; ++i) {
                EffectGenerators[i].Restart();
            }
        }

        public void EffectNone() {
            for (var i = 0 ; i < EffectGenerators.Length ; ++i) {
                // Generators already showing no effect are left alone, so they are not restarted
                // needlessly.
                if (!EffectGenerators[i].IsNone()) {
                    EffectGenerators[i].StartEffect("none",0,0);
                }
            }
        }

        public bool IsNone() {
            var alleffectsnone = true;
            for (var i = 0 ; i < EffectGenerators.Length ; ++i) {
                if (!EffectGenerators[i].IsNone()) {
                    alleffectsnone = false;
                }
            }
            // True only when both generators show no effect.
            return alleffectsnone;
        }

        /// <summary>
        /// Return the recommended thumbnail frame number.
        /// </summary>
        public int RecommendedThumbnailFrame {
            get {
                return Math.Max(EffectGenerators[0].CurrentEffectObj.RecommendedThumbnailFrame,
                    EffectGenerators[1].CurrentEffectObj.RecommendedThumbnailFrame);
            }
        }

        /// <summary>
        /// Create an EFFECT_MIX string with effect 1 and effect 2 params
        /// </summary>
        public string Parms2String() {
            // The layout is
            // MixType|MixPercent|Sparkle|BrightnessMode|BrightnessModeValue|effect1|effect2, which
            // String2Parms reads back with the effects taken from the last two fields.
            return MixType + "|"
                + MixPercent + "|"
                + Sparkle + "|"
                + BrightnessMode + "|"
                + BrightnessModeValue + "|"
                + EffectGenerators[0].Parms2String() + "|"
                + EffectGenerators[1].Parms2String();
        }

        /// <summary>
        /// Same as Parms2String() but with specified effect1 and 2.
        /// Used by SequencePropPE.ImportSESequence() to build an effect string.
        /// </summary>
        internal string Parms2String(string effect1name, string effect1parms, string effect2name, string effect2parms) {
            return MixType + "|"
                 + MixPercent + "|"
                 + Sparkle + "|"
                 + BrightnessMode + "|"
                 + BrightnessModeValue + "|"
                 + EffectGenerators[0].Parms2String(effect1name, effect1parms) + "|"
                 + EffectGenerators[1].Parms2String(effect2name, effect2parms);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Parse function")]
        public void String2Parms(string parmString, long startTick, long endTick) {
            // A null or empty string clears both effects and leaves the mix settings as they were.
            if (string.IsNullOrEmpty(parmString)) {
                EffectNone();
                return;
            }

            string [] strarray = parmString.Split('|');
            // At least five fields are needed. Exactly seven carry the brightness fields, and any
            // other count of five or more falls back to full brightness. The effect strings are
            // always read from the last two positions, so both layouts load.
            if (strarray.Length >= 5) {
                MixType mixType;
                // An unparseable mix type keeps the current one.
                if (Enum.TryParse(strarray[0], out mixType)){
                    MixType = mixType;
                }

                // Convert.ToInt32 throws on non-numeric text; the property setter then clamps the
                // value to 0..100.
                MixPercent = Convert.ToInt32(strarray[1]);

                Sparkle.FromString(strarray[2]);

                if (strarray.Length == 7) {
                    MixBrightnessMode brightnessmode;
                    // When parsing fails, brightnessmode holds the enum's zero value, and that
                    // value is still assigned.
                    Enum.TryParse(strarray[3], out brightnessmode);
                    BrightnessMode = brightnessmode;
                    BrightnessModeValue = Convert.ToInt32(strarray[4]);
                } else {
                    BrightnessMode = MixBrightnessMode.full;
                    BrightnessModeValue = BrightnessModeValueMax;
                }

                EffectGenerators[0].String2Parms(strarray[strarray.Length - 2], startTick, endTick);
                EffectGenerators[1].String2Parms(strarray[strarray.Length - 1], startTick, endTick);
                // Resetting the counter and factor makes strobe and fade start from the beginning
                // of the effect.
                this.brightnessState = 0;
                this.fadeFactor = 1f;
            }
            else {
                throw new Exception("Invalid paramater string");
            }
        }
        public long expectedTicks {
            get {
                // The length comes from effect 1's buffer alone.
                if (EffectGenerators.Length > 0 && EffectGenerators[0].buffer != null)
                    return EffectGenerators[0].buffer.ExpectedTicks;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Return a short name descriptor. For example Fade/Chase/Layered/2.44s.
        /// </summary>
        public string ShortName() {
            string rv = EffectGenerators[0].CurrentEffectName + "/"
                        + EffectGenerators[1].CurrentEffectName + "/"
                        + MixType;
            // buffer may be null if effect is not initialized
            if (EffectGenerators[0].buffer != null) {
                // Integer division: a TimerMilliseconds of 50 gives 20 fps, so 49 ticks would show
                // as 2.45s; a value of 30 truncates to 33 fps.
                int framespersecond = 1000 / (int)EffectBaseClass.TimerMilliseconds;
                double seconds = ((double)EffectGenerators[0].buffer.ExpectedTicks) / framespersecond;
                rv += "/" + seconds.ToString("0.00s");
            }
            return rv;
        }

        /// <summary>
        /// Switch effect 1 and effect 2 parameters.
        /// </summary>
        public void SwapEffects() {
            // The swap goes through each effect's parameter string, reloaded with a fixed 0..100
            // tick range.
            var effect1 = EffectGenerators[0].Parms2String();
            EffectGenerators[0].String2Parms(EffectGenerators[1].Parms2String(), 0, 100);
            EffectGenerators[1].String2Parms(effect1, 0, 100);
        }

        float m_Brightness = 1f;
        /// <summary>
        /// Clamped to 0..1 and applied only by the channel overload of GetMixedColor, after mixing
        /// and the brightness mode.
        /// </summary>
        public float Brightness {
            get { return m_Brightness; }
            set { m_Brightness = Math.Max(0f, Math.Min(1f, value)); }
        }

        /// <summary>
        /// Return the prop name or "NULL Prop".
        /// </summary>
        public string PropName {
            get { return (PropOrGroup == null) ? "NULL Prop" : PropOrGroup.Name; }
        }

        public Color GetMixedColor(MixChannel mixIdx, int x, int y) {
            Color c;
            switch (mixIdx) {
            // Unknown channel values fall through to the mixed color. The left and right channels
            // skip sparkle and the brightness mode but are still darkened by Brightness.
            default:
            case MixChannel.combined:
                c = GetMixedColor(x, y, MixType, MixPercent);
                break;
            case MixChannel.left:
                c = EffectGenerators[0].buffer.GetColor(x, y);
                break;
            case MixChannel.right:
                c = EffectGenerators[1].buffer.GetColor(x, y);
                break;
            }
            return ColorUtils.Darken(c, Brightness);
        }

        public Color GetMixedColor(int x,int y,MixType mixType,int mixPercent) {
            var c1 = EffectGenerators[0].buffer.GetColor(x,y);
            var c2 = EffectGenerators[1].buffer.GetColor(x,y);
            // special case TopDown and LeftToRight - split the output at the mix percent
            Color cOut;
            if (mixType == MixType.TopDown) {
                // Effect 1 fills the top rows. With height 10 and mixPercent 30 the split is 10 -
                // 300/100 = 7, so rows 0..6 come from effect 1 and rows 7..9 from effect 2; 0% is
                // all effect 1 and 100% all effect 2. The dimensions come from effect 1's buffer.
                int effect1Rows = EffectGenerators[0].buffer.height
                                  - EffectGenerators[0].buffer.height * mixPercent / 100;
                cOut = y < effect1Rows ? c1 : c2;  // first percent is top
            }
            else if (mixType == MixType.LeftToRight) {
                // Same split along columns: with width 20 and mixPercent 25 the split is 20 - 5 =
                // 15, so columns 0..14 show effect 1.
                int effect1Columns =  EffectGenerators[0].buffer.width
                                      - EffectGenerators[0].buffer.width * mixPercent / 100;
                cOut = x < effect1Columns ? c1 : c2;
            }
            else {
                cOut = ColorUtils.MixColors(c1,c2,mixType,mixPercent);
            }

            var intensity = cOut.R + cOut.G + cOut.B;

            // Handle Sparkle here.
            // We sparkle any pixel with a an output intensity between 50 & 600 out
            // of a maximum intensity of 765.
            var sparkle = Sparkle.GetValue(EffectGenerators[0].buffer.TimeRatio);
            if (sparkle > 0) {
                if (50 < intensity && intensity  < 600) {
                    int fetch = sparkleState.FetchAndIncr(x,y);
                    // Pixel values 2..6 form a brighten ramp of 33, 67, white, 67, 33. A larger
                    // sparkle shrinks the modulus and so makes the ramp recur more often: sparkle
                    // 100 gives modulus 10, so half of every ten values sparkle, while sparkle 10
                    // gives 280.
                    switch (fetch % (310 - sparkle*3)) {
                    case  2:
                    case  6:
                        cOut = ColorUtils.Brighten(cOut,33); break;
                    case  3:
                    case  5:
                        cOut = ColorUtils.Brighten(cOut,67); break;
                    case  4:
                        cOut = Color.White; break;
                    default:
                        break;
                    }
                }
            }

            // Full brightness, and any mode not listed, leaves the color unchanged.
            switch (BrightnessMode) {
            case MixBrightnessMode.manual:
                cOut = ColorUtils.Darken(cOut, BrightnessModeValue / (float)BrightnessModeValueMax);
                break;
            case MixBrightnessMode.strobe:
                if (brightnessState < strobeLimit) {
                    cOut = Color.Black;
                }
                break;
            case MixBrightnessMode.fade_in_and_out:
                cOut = ColorUtils.Darken(cOut, fadeFactor);
                break;
            }
            return cOut;
        }

        // given an array of strings find all the strings that start with
        // prefix and map them to Dictionary<string,string> with 
        // prefix removed from the dictionary Key.
        Dictionary<string,string> XlightsParms2Dic(string prefix, string[] parms) {
            // For example, "E1_SLIDER_Speed=10" with prefix "E1_" gives the key "SLIDER_Speed" and
            // the value "10". The value keeps everything after the first '=', entries without '='
            // are skipped, and a repeated key makes Dictionary.Add throw.
            var things = parms.Where(s => s.StartsWith(prefix)).Select(s => s.Substring(prefix.Length));
            Dictionary<string,string>rv = new Dictionary<string,string>();
            foreach(string thing in things) {
                int equalidx = thing.IndexOf('=');
                if (equalidx >= 0) {
                    var key = thing.Substring(0,equalidx);
                    var value = thing.Substring(equalidx+1);
                    rv.Add(key,value);
                }
            }
            return rv;
        }

        /// <summary>
        /// Load effect1, effect2, mix type and mix parameters from xLights
        /// </summary>
        public void LoadXlights3Parms(string[] parms) {
            // parms[0] and parms[1] are the effect names, parms[2] is the mix label, and the
            // remaining entries are key=value settings. Effect 1 reads keys prefixed "E1_" and
            // effect 2 keys prefixed "E2_".
            for (int idx = 0 ; idx < 2 ; ++idx) {
                var effectName = parms[idx];
                var prefix = "E" + (idx+1) + "_";
                var dic = XlightsParms2Dic(prefix,parms);
                EffectGenerators[idx].LoadXlights3Parms(effectName,dic);
            }

            string svalue;
            var edict = XlightsParms2Dic("ID_",parms);
            // The layer-mix slider is applied first, so labels below that set a percent override
            // it.
            if (edict.TryGetValue("SLIDER_EffectLayerMix",out svalue)) {
                MixPercent = Convert.ToInt32(svalue);
            }

            // Labels beginning with "1" swap the effects first so the mask role lands on the same
            // slot as in the "2" cases. Unrecognised labels become LayeredPercentram with the
            // slider percent read above.
            switch (parms[2]) {
            case "Effect 1" :
                MixType = MixType.LayeredPercentram;
                MixPercent = 0;
                break;
            case "Effect 2" :
                MixType = MixType.LayeredPercentram;
                MixPercent = 100;
                break;
            case "1 is Mask" :
                SwapEffects();
                MixType = MixType.Mask;
                break;
            case "2 is Mask" :
                MixType = MixType.Mask;
                break;
            case "1 is Unmask" :
                SwapEffects();
                MixType = MixType.Unmask;
                break;
            case "2 is Unmask" :
                MixType = MixType.Unmask;
                break;
            case "1 reveals 2" :
                SwapEffects();
                MixType = MixType.Unmask;
                break;
            case "2 reveals 1" :
                MixType = MixType.Unmask;
                break;
            case "Layered" :
                MixType = MixType.Layered;
                break;
            case "Average" :
                MixType = MixType.LayeredPercentram;
                MixPercent = 50;
                break;
            case "Bottom-Top" :
                MixType = MixType.TopDown;
                MixPercent = 50;
                break;
            case "Left-Right" :
                MixType = MixType.LeftToRight;
                MixPercent = 50;
                break;
            default :
                MixType = MixType.LayeredPercentram;
                break;
            }

            if (edict.TryGetValue("SLIDER_SparkleFrequency", out svalue)) {
                // Inverts the frequency onto 0..100: 200 gives 0, 10 gives 100, and 105 gives
                // 95*100/190 = 50.
                Sparkle.SetLockedValue((200 - Convert.ToInt32(svalue))*100/190);
            }

            int brightnessPercent;
            if (edict.TryGetValue("SLIDER_Brightness", out svalue)) {
                brightnessPercent = Convert.ToInt32(svalue);
                // 100 or more means full brightness; anything lower becomes manual at
                // brightnessPercent/5, so 60 gives 12, a factor of 12/20 = 0.6 in GetMixedColor.
                if (brightnessPercent >= 100) {
                    BrightnessMode = MixBrightnessMode.full;
                    BrightnessModeValue = BrightnessModeValueMax;
                } else {
                    BrightnessMode = MixBrightnessMode.manual;
                    BrightnessModeValue = brightnessPercent / 5;
                }
            }
        }
        public void Dispose() {
            // Unhooking the event releases the prop's reference to this object; the generators are
            // left untouched.
            if (m_prop != null)
                m_prop.OnUpdate -= m_prop_OnUpdate;
            m_prop = null;
        }
    }
}
