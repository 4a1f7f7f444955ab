using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// The pixels an effect renders into, with the palette it draws from and the ticks of the
    /// effect being played.
    /// </summary>
    public class EffectBufferClass : rgbArrayClass
    {
        public const int MaxPaletteEntries = 6;

        private class PaletteEntry
        {
            public Color Start, End;
            public bool Active;
        }

        private readonly List<PaletteEntry> palette = new List<PaletteEntry>();

        public EffectBufferClass(int width, int height)
        {
            InitBuffer(width, height);
        }

        #region Ticks

        public long StartTick { get; private set; }
        public long ExpectedTicks { get; set; }
        public long AbsoluteTick { get; set; }

        /// <summary>
        /// Ticks since the effect started.
        /// </summary>
        public long Tick { get { return Math.Max(0, AbsoluteTick - StartTick); } }

        /// <summary>
        /// How far through the effect the current tick is, 0 to 1 (0 when its length is unknown).
        /// </summary>
        public double TimeRatio
        {
            get { return ExpectedTicks <= 0 ? 0 : Math.Min(1.0, (double)Tick / ExpectedTicks); }
        }

        public void StartEffect(long startTick, long endTick)
        {
            StartTick = startTick;
            AbsoluteTick = startTick;
            ExpectedTicks = endTick - startTick;
        }

        #endregion

        #region Palette

        /// <summary>
        /// When set, each colour moves from its start to its end colour over the effect.
        /// </summary>
        public bool StartEndColors { get; set; }

        /// <summary>
        /// The number of active palette colours.
        /// </summary>
        public int ColorCount { get { return palette.Count(p => p.Active); } }

        public void ClearPalette()
        {
            palette.Clear();
        }

        public void AddPaletteEntry(Color start, Color end, bool active)
        {
            if (palette.Count < MaxPaletteEntries)
                palette.Add(new PaletteEntry { Start = start, End = end, Active = active });
        }

        public bool GetPaletteEntry(int index, out Color start, out Color end, out bool active)
        {
            bool found = index >= 0 && index < palette.Count;
            start = found ? palette[index].Start : Color.Black;
            end = found ? palette[index].End : Color.Black;
            active = found && palette[index].Active;
            return found;
        }

        /// <summary>
        /// The idx-th active colour at the current tick (taken modulo ColorCount); white when no
        /// colour is active.
        /// </summary>
        public Color PaletteColor(int idx)
        {
            return PaletteColor(idx, TimeRatio);
        }

        /// <summary>
        /// The idx-th active colour with start/end colours blended at ratio (0 to 1).
        /// </summary>
        public Color PaletteColor(int idx, double ratio)
        {
            int n = ColorCount;
            if (n > 0)
            {
                int wanted = ((idx % n) + n) % n;
                foreach (PaletteEntry e in palette)
                    if (e.Active && wanted-- == 0)
                        return StartEndColors ? Blend(e.Start, e.End, ratio) : e.Start;
            }
            return Color.White;
        }

        /// <summary>
        /// A colour from a smooth blend through the active colours, position 0 to 1.
        /// </summary>
        public Color BlendedColor(double position)
        {
            int n = ColorCount;
            if (n <= 1) return PaletteColor(0);
            double p = Math.Max(0, Math.Min(1, position)) * (n - 1);
            int i = Math.Min(n - 2, (int)p);
            return Blend(PaletteColor(i), PaletteColor(i + 1), p - i);
        }

        public static Color Blend(Color a, Color b, double ratio)
        {
            return Color.FromArgb((int)(a.R + (b.R - a.R) * ratio), (int)(a.G + (b.G - a.G) * ratio), (int)(a.B + (b.B - a.B) * ratio));
        }

        /// <summary>
        /// Start colour, end colour (hex ARGB) and active flag of each entry, comma separated,
        /// then a 1 when start/end colours are on: "FFFFFFFF,FFFFFFFF,1".
        /// </summary>
        public string Palette2String()
        {
            List<string> fields = new List<string>();
            foreach (PaletteEntry e in palette)
            {
                fields.Add(e.Start.ToArgb().ToString("X8"));
                fields.Add(e.End.ToArgb().ToString("X8"));
                fields.Add(e.Active ? "1" : "0");
            }
            if (StartEndColors) fields.Add("1");
            return string.Join(",", fields);
        }

        public void String2Palette(string paletteString)
        {
            ClearPalette();
            string[] fields = (paletteString ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            for (; i + 2 < fields.Length; i += 3)
            {
                AddPaletteEntry(Color.FromArgb(int.Parse(fields[i], NumberStyles.HexNumber)),
                    Color.FromArgb(int.Parse(fields[i + 1], NumberStyles.HexNumber)), fields[i + 2] == "1");
            }
            StartEndColors = i < fields.Length && fields[i] == "1";
        }

        #endregion
    }
}
