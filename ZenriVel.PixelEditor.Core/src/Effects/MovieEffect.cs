using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Plays the frames of an uncompressed AVI file (32- or 24-bit BI_RGB, one '00db' chunk a
    /// frame) at the file's frame rate, scaled to the buffer or drawn from its top left; after
    /// the last frame it loops or goes black. Uses no palette colours.
    /// Parameters: file,loop,scale, as EffectFactory.MovieParms builds them, e.g. "%2Ftmp%2Fa.avi,0,1".
    /// </summary>
    public class MovieEffect : EffectBaseClass
    {
        private readonly Setting file, loop, scale;
        private string openName;
        private readonly List<long> frames = new List<long>();
        private int usPerFrame, frameWidth, frameHeight, bitCount;
        private byte[] frame;

        public MovieEffect()
        {
            file = AddText("File", "", null, true);
            loop = AddCheck("Loop", false, null);
            scale = AddCheck("Scale to Buffer", true, null);
        }

        public override int MaxColorsUsed { get { return 0; } }

        public override void Render()
        {
            if (file.Text != openName) Open(file.Text);
            buffer.Clear();
            if (frames.Count == 0) return;
            long n = (long)(buffer.Tick * TimerMilliseconds * 1000 / Math.Max(1, usPerFrame));
            if (loop.Checked) n %= frames.Count;
            else if (n >= frames.Count) return;
            // Opened a frame at a time, so a migration can write the file anew while it plays.
            using (FileStream stream = File.OpenRead(openName))
            {
                stream.Position = frames[(int)n];
                stream.Read(frame, 0, frame.Length);
            }
            int w = buffer.width, h = buffer.height, fh = Math.Abs(frameHeight), stride = frame.Length / fh;
            for (int x = 0; x < w; x++)
                for (int y = 0; y < h; y++)
                {
                    int fx = scale.Checked ? x * frameWidth / w : x, fy = scale.Checked ? y * fh / h : y;
                    if (fx >= frameWidth || fy >= fh) continue;
                    // Positive height: the rows are stored bottom-up.
                    int i = (frameHeight > 0 ? fh - 1 - fy : fy) * stride + fx * bitCount / 8;
                    buffer.SetRGB(x, y, frame[i + 2], frame[i + 1], frame[i]);
                }
        }

        /// <summary>
        /// Walks the RIFF chunks, descending into every LIST, for the frame time, the frame
        /// format and the file offset of each frame.
        /// </summary>
        private void Open(string name)
        {
            Dispose();
            openName = name;
            if (!File.Exists(name)) return;
            using (FileStream stream = File.OpenRead(name))
            {
                BinaryReader r = new BinaryReader(stream);
                stream.Position = 12;
                while (stream.Position + 8 <= stream.Length)
                {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    int size = r.ReadInt32();
                    long data = stream.Position;
                    if (id == "LIST")
                    {
                        stream.Position += 4;
                        continue;
                    }
                    if (id == "avih") usPerFrame = r.ReadInt32();
                    else if (id == "strf")
                    {
                        r.ReadInt32();
                        frameWidth = r.ReadInt32();
                        frameHeight = r.ReadInt32();
                        r.ReadInt16();
                        bitCount = r.ReadInt16();
                    }
                    else if (id == "00db") frames.Add(data);
                    stream.Position = data + size + (size & 1);
                }
            }
            frame = new byte[(frameWidth * bitCount + 31) / 32 * 4 * Math.Abs(frameHeight)];
        }

        public override void Dispose()
        {
            frames.Clear();
            openName = null;
        }
    }
}
