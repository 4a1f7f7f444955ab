using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Base of every effect. An effect declares its settings in its constructor (AddSlider,
    /// AddChoice, AddCheck, AddText); the base keeps them in the parameter string, resets them,
    /// imports them and builds their controls. Render draws the current tick into buffer.
    /// </summary>
    public abstract class EffectBaseClass : IDisposable
    {
        /// <summary>
        /// Centiseconds a tick: 5, so 20 ticks a second.
        /// </summary>
        public static int TimerCSec { get { return 5; } }

        /// <summary>
        /// Milliseconds a tick: 50.
        /// </summary>
        public static double TimerMilliseconds { get { return 50; } }

        public EffectBufferClass buffer { get; set; }

        /// <summary>
        /// The tick whose frame best shows the effect in a thumbnail.
        /// </summary>
        public virtual int RecommendedThumbnailFrame { get { return 20; } }

        /// <summary>
        /// How many palette colours the effect draws with; 0 disables the palette.
        /// </summary>
        public virtual int MaxColorsUsed { get { return EffectBufferClass.MaxPaletteEntries; } }

        /// <summary>
        /// Called when the effect (re)starts; resetState is true when the effect changed or a
        /// restart is forced, so any running state must be dropped.
        /// </summary>
        public virtual void ResetState(bool resetState) { }

        public abstract void Render();

        public virtual void Dispose() { }

        #region Settings

        protected class Setting
        {
            public string Label, ImportKey, Text, DefaultText;
            public int Min, Max, Default, Value;
            public string[] Choices;
            public bool IsCheck, IsText, IsFile;
            public bool Checked { get { return Value != 0; } }
            public string Choice { get { return Choices[Value]; } }
        }

        protected readonly List<Setting> Settings = new List<Setting>();

        protected Setting AddSlider(string label, int min, int max, int def, string importKey)
        {
            Setting s = new Setting { Label = label, Min = min, Max = max, Default = def, ImportKey = importKey };
            Settings.Add(s);
            return s;
        }

        protected Setting AddChoice(string label, string[] choices, int def, string importKey)
        {
            Setting s = AddSlider(label, 0, choices.Length - 1, def, importKey);
            s.Choices = choices;
            return s;
        }

        protected Setting AddCheck(string label, bool def, string importKey)
        {
            Setting s = AddSlider(label, 0, 1, def ? 1 : 0, importKey);
            s.IsCheck = true;
            return s;
        }

        protected Setting AddText(string label, string def, string importKey, bool isFile)
        {
            Setting s = AddSlider(label, 0, 0, 0, importKey);
            s.IsText = true;
            s.IsFile = isFile;
            s.DefaultText = def;
            return s;
        }

        private static void SetValue(Setting s, int value)
        {
            s.Value = Math.Max(s.Min, Math.Min(s.Max, value));
        }

        public virtual void ResetParms()
        {
            foreach (Setting s in Settings)
            {
                s.Value = s.Default;
                s.Text = s.DefaultText;
            }
        }

        /// <summary>
        /// The settings comma separated: numbers, choice names, 0/1 for checks and escaped text,
        /// so that no field holds ',', ':' or '|'.
        /// </summary>
        public virtual string Parms2String()
        {
            return string.Join(",", Settings.Select(s => s.IsText ? Uri.EscapeDataString(s.Text ?? "")
                : s.Choices != null ? s.Choice : s.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Reads a string of Parms2String; a missing or unreadable field keeps its default.
        /// </summary>
        public virtual void String2Parms(string parms)
        {
            ResetParms();
            string[] fields = (parms ?? "").Split(',');
            for (int i = 0; i < Settings.Count && i < fields.Length; i++)
            {
                Setting s = Settings[i];
                int value;
                if (s.IsText)
                    s.Text = Uri.UnescapeDataString(fields[i]);
                else if (s.Choices != null && Array.IndexOf(s.Choices, fields[i]) >= 0)
                    s.Value = Array.IndexOf(s.Choices, fields[i]);
                else if (int.TryParse(fields[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    SetValue(s, value);
            }
        }

        /// <summary>
        /// Reads the third-party export's keys of the settings; a missing key keeps the value it
        /// has. Choices match by name, ignoring case and spaces.
        /// </summary>
        public virtual void ImportParms(string format, Dictionary<string, string> parms)
        {
            if (format != "xLights3") return;
            foreach (Setting s in Settings)
            {
                string text;
                double number;
                if (s.ImportKey == null || !parms.TryGetValue(s.ImportKey, out text)) continue;
                if (s.IsText)
                    s.Text = text;
                else if (s.Choices != null)
                {
                    string key = text.Replace(" ", "").ToLowerInvariant();
                    int idx = Array.FindIndex(s.Choices, c => c.Replace(" ", "").ToLowerInvariant() == key);
                    if (idx >= 0) s.Value = idx;
                }
                else if (s.IsCheck)
                    s.Value = text == "0" || text == "" ? 0 : 1;
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    SetValue(s, (int)Math.Round(number));
            }
        }

        #endregion

        #region Settings controls

        /// <summary>
        /// Raised when the settings change, from the controls or from code; the controls follow
        /// the settings on it.
        /// </summary>
        public event EventHandler PropertiesUpdated;

        public virtual void OnPropertiesUpdated(EventArgs e)
        {
            if (PropertiesUpdated != null) PropertiesUpdated(this, e);
        }

        /// <summary>
        /// Builds a label and a control for each setting on parent, from (x, y) down.
        /// </summary>
        public virtual void AddEffectControls(Control parent, int width, int x, int y)
        {
            bool updating = false;
            foreach (Setting setting in Settings)
            {
                Setting s = setting;
                Label label = new Label { Text = s.Label, Location = new Point(x, y + 3), AutoSize = true };
                parent.Controls.Add(label);
                int cx = x + 100, cw = Math.Max(60, width - 100);
                Control ctrl;
                Action refresh;
                if (s.IsText)
                {
                    TextBox tb = new TextBox { Location = new Point(cx, y), Width = s.IsFile ? cw - 30 : cw };
                    tb.TextChanged += (o, e) => { if (!updating) { s.Text = tb.Text; OnPropertiesUpdated(EventArgs.Empty); } };
                    refresh = () => tb.Text = s.Text ?? "";
                    if (s.IsFile)
                    {
                        Button browse = new Button { Text = "...", Location = new Point(cx + cw - 28, y - 1), Width = 28 };
                        browse.Click += (o, e) =>
                        {
                            using (OpenFileDialog dlg = new OpenFileDialog { FileName = tb.Text })
                                if (dlg.ShowDialog() == DialogResult.OK) tb.Text = dlg.FileName;
                        };
                        parent.Controls.Add(browse);
                    }
                    ctrl = tb;
                }
                else if (s.Choices != null)
                {
                    ComboBox cb = new ComboBox { Location = new Point(cx, y), Width = cw, DropDownStyle = ComboBoxStyle.DropDownList };
                    cb.Items.AddRange(s.Choices);
                    cb.SelectedIndexChanged += (o, e) => { if (!updating && cb.SelectedIndex >= 0) { s.Value = cb.SelectedIndex; OnPropertiesUpdated(EventArgs.Empty); } };
                    refresh = () => cb.SelectedIndex = s.Value;
                    ctrl = cb;
                }
                else if (s.IsCheck)
                {
                    CheckBox chk = new CheckBox { Location = new Point(cx, y), AutoSize = true };
                    chk.CheckedChanged += (o, e) => { if (!updating) { s.Value = chk.Checked ? 1 : 0; OnPropertiesUpdated(EventArgs.Empty); } };
                    refresh = () => chk.Checked = s.Checked;
                    ctrl = chk;
                }
                else
                {
                    TrackBar bar = new TrackBar { Location = new Point(cx, y), Width = cw - 40, Minimum = s.Min, Maximum = s.Max, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
                    Label value = new Label { Location = new Point(cx + cw - 38, y + 3), AutoSize = true };
                    parent.Controls.Add(value);
                    bar.ValueChanged += (o, e) => { value.Text = bar.Value.ToString(); if (!updating) { s.Value = bar.Value; OnPropertiesUpdated(EventArgs.Empty); } };
                    refresh = () => { bar.Value = s.Value; value.Text = s.Value.ToString(); };
                    ctrl = bar;
                }
                parent.Controls.Add(ctrl);
                refresh();
                PropertiesUpdated += (o, e) =>
                {
                    if (updating || ctrl.IsDisposed) return;
                    updating = true;
                    try
                    {
                        if (ctrl.InvokeRequired) ctrl.Invoke(refresh); else refresh();
                    }
                    finally { updating = false; }
                };
                y += 28;
            }
        }

        #endregion
    }
}
