// Stand-in for the shared library's colour helpers (ColorUtils, MixType) and the effect value
// range IntRange.
using System;
using System.Drawing;

namespace ZenriVel.DotNetShared
{
    /// <summary>How two effect colours are combined. TopDown and LeftToRight split the prop at the
    /// mix percent (the caller does that); the others mix pixel by pixel in ColorUtils.MixColors.</summary>
    public enum MixType { Mix_Average, LayeredPercentram, Layered, Mask, Unmask, TopDown, LeftToRight }

    public static class ColorUtils
    {
        /// <summary>Scales the colour by factor (0..1), keeping alpha.</summary>
        public static Color Darken(Color c, float factor)
        {
            return Color.FromArgb(c.A, (int)(c.R * factor), (int)(c.G * factor), (int)(c.B * factor));
        }

        /// <summary>Moves the colour percent of the way to white.</summary>
        public static Color Brighten(Color c, int percent)
        {
            return Color.FromArgb(c.A, c.R + (255 - c.R) * percent / 100, c.G + (255 - c.G) * percent / 100, c.B + (255 - c.B) * percent / 100);
        }

        public static Color MixMax(Color c1, Color c2)
        {
            return Color.FromArgb(Math.Max(c1.R, c2.R), Math.Max(c1.G, c2.G), Math.Max(c1.B, c2.B));
        }

        /// <summary>LayeredPercentram blends c1 into c2 by percent (0 = all c1); Layered shows c1 where
        /// it is lit, else c2; Mask blacks out c1 where c2 is lit; Unmask shows c1 only where c2 is
        /// lit; anything else averages the lit colours.</summary>
        public static Color MixColors(Color c1, Color c2, MixType mixType, int mixPercent)
        {
            bool lit1 = c1.R + c1.G + c1.B > 0, lit2 = c2.R + c2.G + c2.B > 0;
            switch (mixType)
            {
                case MixType.LayeredPercentram:
                    return Color.FromArgb((c1.R * (100 - mixPercent) + c2.R * mixPercent) / 100,
                        (c1.G * (100 - mixPercent) + c2.G * mixPercent) / 100,
                        (c1.B * (100 - mixPercent) + c2.B * mixPercent) / 100);
                case MixType.Layered:
                    return lit1 ? c1 : c2;
                case MixType.Mask:
                    return lit2 ? Color.Black : c1;
                case MixType.Unmask:
                    return lit2 ? c1 : Color.Black;
                default:
                    return !lit2 ? c1 : !lit1 ? c2 : MixColors(c1, c2, MixType.LayeredPercentram, 50);
            }
        }

        /// <summary>How far (0..1) a light of lightColor is driven by effectColor: the effect colour
        /// projected onto the light colour, so a red light is full on red, yellow or white.</summary>
        public static float ApplyEffectColorToTradLight(Color effectColor, Color lightColor)
        {
            float light = lightColor.R * lightColor.R + lightColor.G * lightColor.G + lightColor.B * lightColor.B;
            if (light == 0)
                return 0;
            return Math.Min(1f, (effectColor.R * lightColor.R + effectColor.G * lightColor.G + effectColor.B * lightColor.B) / light);
        }

        /// <summary>The suite stores colours as 0x00BBGGRR.</summary>
        public static Color FromRallerexColor(int rallerexColor)
        {
            return Color.FromArgb(rallerexColor & 0xFF, (rallerexColor >> 8) & 0xFF, (rallerexColor >> 16) & 0xFF);
        }
    }

    /// <summary>A value in min..max that runs from a start to an end value over an effect;
    /// written as "value" when locked (start = end), else "start,end".</summary>
    public class IntRange
    {
        private readonly int min, max;
        private int start, end;

        public IntRange(int min, int max)
        {
            this.min = min;
            this.max = max;
            start = end = min;
        }

        public int GetValue(double timeRatio)
        {
            return (int)Math.Round(start + (end - start) * timeRatio);
        }

        public void SetLockedValue(int value)
        {
            start = end = Clamp(value);
        }

        public void FromString(string s)
        {
            string[] parts = s.Split(',');
            start = Clamp(Convert.ToInt32(parts[0]));
            end = Clamp(Convert.ToInt32(parts[parts.Length - 1]));
        }

        public override string ToString()
        {
            return start == end ? start.ToString() : start + "," + end;
        }

        private int Clamp(int value) { return Math.Min(max, Math.Max(min, value)); }
    }
}
