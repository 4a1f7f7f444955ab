// Stand-in for the shared library's dimming curves (DimmingCurveCollection): 256-byte lookups from
// intensity to output level, kept as text files (one value per line) named <curve>.curve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenriVel.DotNetShared
{
    public static class DimmingCurveCollection
    {
        private static readonly Dictionary<string, byte[]> curves = new Dictionary<string, byte[]>();

        public static string DefaultCurveName { get { return "Linear"; } }

        public static byte[] LinearCurve { get; } = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

        /// <summary>The names of the loaded curves, for the prop dialog's list.</summary>
        public static IEnumerable<string> Names { get { return curves.Keys.OrderBy(n => n); } }

        /// <summary>The named curve; the linear curve when the name is unknown.</summary>
        public static byte[] GetCurve(string name)
        {
            byte[] curve;
            return name != null && curves.TryGetValue(name, out curve) ? curve : LinearCurve;
        }

        public static void WriteDefaultCurveFiles(string folder)
        {
            File.WriteAllLines(Path.Combine(folder, DefaultCurveName + ".curve"), LinearCurve.Select(b => b.ToString()));
            File.WriteAllLines(Path.Combine(folder, "Gamma 2.2.curve"),
                LinearCurve.Select(b => ((int)Math.Round(255 * Math.Pow(b / 255.0, 2.2))).ToString()));
        }

        /// <summary>Loads every curve file of the folder that holds 256 values.</summary>
        public static void LoadCurves(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.curve"))
            {
                byte[] curve = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => Convert.ToByte(l.Trim())).ToArray();
                if (curve.Length == 256)
                    curves[Path.GetFileNameWithoutExtension(file)] = curve;
            }
        }
    }
}
