/*
 * Holds one instance of every registered effect and switches between them, driving the chosen one
 * over a shared effect buffer. LoadEffectPlugins fills a static name-to-type registry from the
 * core effects assembly and from DLLs in a plugin folder, and each new instance creates one object
 * per registered type, so plugins must be loaded before instances are built. StartEffect picks the
 * current effect, falling back to "none", and Render sets the buffer's tick and calls it.
 * Parameters travel as one colon-separated string of effect name, palette and effect parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core {
    // RGBEffectsClass encapsulates one RGB effect and its parameters.
    // It maintains both the selected effect name and the effect's parameters.

    public class rgbEffectsClass : IDisposable {

        public rgbEffectsClass() {
            InitEffects(null);
        }

        public rgbEffectsClass(EffectBufferClass newBuffer) {
            InitEffects(newBuffer);
        }

        /// <summary>
        /// Per-instance effect objects keyed like effectTypes; all share m_buffer.
        /// </summary>
        private readonly Dictionary<String, EffectBaseClass> effects = new Dictionary<string, EffectBaseClass>();
        /// <summary>
        /// Static, so only types registered before an instance is built get objects in it.
        /// </summary>
        private static readonly Dictionary<String, Type> effectTypes = new Dictionary<string, Type>();

        private static void LoadEffectsFromAssembly(Assembly assembly, String prefix) {
            var types = assembly.GetTypes().Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(EffectBaseClass)));
            foreach (var type in types) {
                // Every "Effect" in the type name is removed and the rest lowercased: FireEffect
                // with no prefix becomes "fire"; a key already present keeps its first type.
                var effectname = prefix + type.Name.Replace("Effect", "").ToLower();
                if (!effectTypes.ContainsKey(effectname)) {
                    effectTypes.Add(effectname, type);
                }
            }
        }

        public static String LoadEffectPlugins(String pluginPath) {
            String error = string.Empty;
            try {
                // Core effects register first with no prefix; an exception stops the scan and its
                // text is returned, while an empty string means success.
                LoadEffectsFromAssembly(Assembly.GetAssembly(typeof(EffectBaseClass)), String.Empty);
                if (Directory.Exists(pluginPath)) {
                    var dlls = Directory.GetFiles(pluginPath, "*.dll"); //scan for dlls...
                    foreach (var fileName in dlls) { //for each dll, load the assembly from it
                        AssemblyName an = AssemblyName.GetAssemblyName(fileName);
                        Assembly assembly = Assembly.Load(an);
                        String aname = assembly.ToString();
                        String prefix = string.Empty;
                        // Prefix is the run of leading uppercase letters and digits of the
                        // assembly's full name, but the first two characters are always taken:
                        // "ABCtools" gives "ABC" and "Foo" gives "Fo", so keys look like
                        // "Fo-fire".
                        for (var i = 0; i < aname.Length; i++) {
                            if (!Char.IsUpper(aname[i]) && !Char.IsDigit(aname[i]) && i >= 2) {
                                break;
                            }
                            prefix += aname[i];
                        }
                        LoadEffectsFromAssembly(assembly, prefix + "-");
                    }
                }
            } catch (Exception ex) {
                error = ex.ToString();
            }
            return error;
        }

        private void InitEffects(EffectBufferClass newBuffer) {
            foreach (var efftype in effectTypes) {
                effects.Add(efftype.Key, (EffectBaseClass)Activator.CreateInstance(efftype.Value));
            }
            // The buffer must be set before StartEffect, which calls m_buffer.StartEffect.
            buffer = newBuffer;
            StartEffect("none", 0, 0);
        }

        public static string[] GetEffectNames() { return effectTypes.Keys.ToArray(); }

        public EffectBaseClass CurrentEffectObj { get; private set; }
        public string CurrentEffectName { get; private set; }

        public void StartEffect(string newEffectName, long startTick, long endTick) {
            // Compared before the switch, so state is reset only when the name changes.
            bool resetState = CurrentEffectName != newEffectName;
            // Locate the new effect we want to use and save it's name.
            // If the new effect is not defined, switch to the default "NONE" effect.
            EffectBaseClass newEff;
            if (effects.TryGetValue(newEffectName, out newEff)) {
                // start "newEffectName":
                CurrentEffectName = newEffectName;
                CurrentEffectObj = newEff;
            }
            else {
                // use "NONE"
                CurrentEffectName = "none";
                // Needs an effect registered as "none"; otherwise this lookup throws
                // KeyNotFoundException.
                CurrentEffectObj = effects[CurrentEffectName];
            }
            CurrentEffectObj.ResetState(resetState);
            m_buffer.StartEffect(startTick, endTick);
        }

        public bool IsNone() {
            return CurrentEffectName == "none";
        }

        public event EventHandler BufferChanged;

        private EffectBufferClass m_buffer;

        public EffectBufferClass buffer {
            get { return m_buffer; }
            set {
                // Null becomes a 1x1 buffer, so m_buffer is set after construction; every effect
                // gets the same buffer and BufferChanged fires on each assignment.
                m_buffer = value ?? new EffectBufferClass(1, 1);
                foreach (var eff in effects.Values) {
                    eff.buffer = m_buffer;
                }
                OnBufferChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnBufferChanged(EventArgs e) {
            if (BufferChanged != null) {
                BufferChanged(this, e);
            }
        }

        //this will get called once per bulb for sequence generation
        public void Render(long absoluteTick) {
            if (m_buffer == null) {
                return; //don't do anything yet if we haven't been setup
            }

            // The tick goes on the buffer shared by all effect objects before the current one
            // renders.
            m_buffer.AbsoluteTick = absoluteTick;
            CurrentEffectObj.Render();
        }

        // This set of methods performs 'synchronization' between each effect and
        // the main parameters window.
        public string Parms2String(String effectName, String effectParms) {
            // Format is name:palette:parms, the three parts String2Parms splits apart.
            return effectName + ":" + m_buffer.Palette2String() + ":" + effectParms;
        }

        public String Parms2String() {
            return Parms2String(CurrentEffectName, CurrentEffectObj.Parms2String());
        }

        public void String2Parms(string parmString, long startTick, long endTick) {
            // Splits on every colon, so palette or parameter text containing ':' makes more than
            // three parts and throws.
            string[] splitString = parmString.Split(':');
            if (splitString.Length == 3) {
                // Change to the new effect, update its' color palettes, and new color buffers,
                // then update the new effect's parameters.
                StartEffect(splitString[0], startTick, endTick);
                // The effect is already switched, so palette and parameters go to the new one; an
                // unknown name leaves "none" receiving them.
                m_buffer.String2Palette(splitString[1]);
                CurrentEffectObj.String2Parms(splitString[2]);
            }
            else {
                throw new Exception("Invalid paramater string");
            }
        }

        public void ResetParms() {
            CurrentEffectObj.ResetParms();
        }

        public void Restart() {
            // Forces a state reset even without an effect change and rewinds the tick to 0.
            CurrentEffectObj.ResetState(true);
            if (buffer != null) {
                buffer.AbsoluteTick = 0;
            }
        }
        public void LoadXlights3Parms(String effectName, Dictionary<String, String> dicParms) {
            //before setting any parms, we want to config the palette
            Color lastActiveColor = Color.White;
            // All six slots are added, active or not; a missing BUTTON_Palette or CHECKBOX_Palette
            // key throws KeyNotFoundException, and any checkbox value but "0" counts as active.
            for (int pal = 1; pal <= 6; pal++) {
                var color = ColorTranslator.FromHtml(dicParms["BUTTON_Palette" + pal]);
                var active = dicParms["CHECKBOX_Palette" + pal] != "0";
                m_buffer.AddPaletteEntry(color, color, active);
                if (active) {
                    // The last active colour wins.
                    lastActiveColor = color;
                }
            }

            switch (effectName) {
                case "None":
                case "Off":
                    StartEffect("none", 0, 0);
                    break;
                case "Bars":
                    StartEffect("bars", 0, 0);
                    break;
                case "Butterfly":
                    StartEffect("butterfly", 0, 0);
                    break;
                case "Color Wash":
                    // A single buffer colour whose last active colour is black maps to "none".
                    if (m_buffer.ColorCount == 1 && lastActiveColor.R == 0 && lastActiveColor.G == 0 && lastActiveColor.B == 0) {
                        StartEffect("none", 0, 0);
                    } else {
                        StartEffect("colorwash", 0, 0);
                    }
                    break;
                case "Curtain":
                    StartEffect("curtain", 0, 0);
                    break;
                case "Fire":
                    StartEffect("fire", 0, 0);
                    break;
                case "Fireworks":
                    StartEffect("fireworks", 0, 0);
                    break;
                case "Garlands":
                    StartEffect("garland", 0, 0);
                    break;
                case "Meteors":
                    StartEffect("meteors", 0, 0);
                    break;
                case "Pictures":
                    StartEffect("picture", 0, 0);
                    break;
                case "Pinwheel":
                    StartEffect("pinwheel", 0, 0);
                    break;
                case "Snowflakes":
                case "Snowstorm":
                    StartEffect("snowflakes", 0, 0);
                    break;
                case "Spirals":
                    StartEffect("spirals", 0, 0);
                    break;
                case "Text":
                    // Text counting in seconds becomes countdown; this key must exist.
                    if (dicParms["CHOICE_Text_Count1"] == "seconds") {
                        StartEffect("countdown", 0, 0);
                    } else {
                        StartEffect("text", 0, 0);
                    }
                    break;
                // Unlisted names fall back to colorwash.
                default:
                    StartEffect("colorwash", 0, 0);
                    break;
            }
            // Defaults are restored first so settings absent from dicParms don't carry over from
            // earlier use.
            CurrentEffectObj.ResetParms();
            CurrentEffectObj.ImportParms("xLights3", dicParms);
        }

        /// <summary>
        /// Disposes every effect and the shared buffer; afterwards StartEffect finds an empty map
        /// and throws on "none".
        /// </summary>
        public void Dispose() {
            foreach (var eff in effects.Values) {
                eff.Dispose();
            }
            effects.Clear();
            m_buffer.Dispose();
        }
    }
}
