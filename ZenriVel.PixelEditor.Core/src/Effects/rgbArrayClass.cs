using System;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A width-by-height buffer of RGB pixels. SetPixel and SetRGB take (0,0) as the top left, as
    /// the effects draw; GetColor's y is a prop's BufferY, row 0 at the bottom.
    /// </summary>
    public class rgbArrayClass : IDisposable
    {
        private Color[] pixels = new Color[0];

        public int width { get; private set; }
        public int height { get; private set; }

        public void InitBuffer(int newWidth, int newHeight)
        {
            width = Math.Max(0, newWidth);
            height = Math.Max(0, newHeight);
            pixels = new Color[width * height];
            Clear();
        }

        public void Clear()
        {
            for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.Black;
        }

        public void SetPixel(int x, int y, Color c)
        {
            if (x >= 0 && x < width && y >= 0 && y < height) pixels[(height - 1 - y) * width + x] = c;
        }

        public void SetRGB(int x, int y, byte r, byte g, byte b)
        {
            SetPixel(x, y, Color.FromArgb(r, g, b));
        }

        public Color GetColor(int x, int y)
        {
            return (x >= 0 && x < width && y >= 0 && y < height) ? pixels[y * width + x] : Color.Black;
        }

        /// <summary>
        /// 32-bit pixels in B,G,R,A byte order, as an uncompressed AVI frame holds them; bottomUp
        /// gives the last row first.
        /// </summary>
        public byte[] GetBytes(bool bottomUp)
        {
            byte[] data = new byte[width * height * 4];
            int i = 0;
            for (int row = 0; row < height; row++)
            {
                int y = bottomUp ? height - 1 - row : row;
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[y * width + x];
                    data[i++] = c.B; data[i++] = c.G; data[i++] = c.R; data[i++] = 255;
                }
            }
            return data;
        }

        public virtual void Dispose()
        {
            pixels = new Color[0];
        }
    }
}
