using System;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A counter for each pixel, started at a random value, that the mixer's sparkle reads.
    /// </summary>
    public class SparkleClass
    {
        private static readonly Random random = new Random();
        private int[] counters = new int[0];
        private int width;

        public void InitBuffer(int newWidth, int newHeight)
        {
            width = Math.Max(0, newWidth);
            counters = new int[width * Math.Max(0, newHeight)];
            lock (random)
                for (int i = 0; i < counters.Length; i++) counters[i] = random.Next(10000);
        }

        public int FetchAndIncr(int x, int y)
        {
            int i = y * width + x;
            return (x < 0 || x >= width || i < 0 || i >= counters.Length) ? 0 : counters[i]++;
        }
    }
}
