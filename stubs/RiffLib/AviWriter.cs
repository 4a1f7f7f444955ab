// Stand-in for the RiffLib AVI writer: writes an uncompressed AVI with one video stream of 32-bit
// BI_RGB frames (RIFF 'AVI ': hdrl/avih, strl/strh 'vids', strf BITMAPINFOHEADER with positive
// height, i.e. rows bottom-up in BGRA; movi with one '00db' chunk per frame; idx1 when EmitIndex1).
// Frame bytes are written as given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RiffLib
{
    public enum BitsPerPixel { Bpp32 = 32 }

    public interface IAviVideoStream
    {
        void WriteFrame(bool isKeyFrame, byte[] data, int startIndex, int count);
    }

    public class AviWriter : IAviVideoStream, IDisposable
    {
        private const int HeaderSize = 224;   // everything before the first movi chunk
        private readonly BinaryWriter file;
        private readonly List<int[]> index = new List<int[]>();   // flags, offset from 'movi', size
        private int width, height, bitCount, moviSize = 4;
        private bool closed;

        public AviWriter(string filename)
        {
            file = new BinaryWriter(File.Create(filename));
        }

        public int FramesPerSecond { get; set; } = 20;
        public bool EmitIndex1 { get; set; }

        public IAviVideoStream AddVideoStream(int width, int height, BitsPerPixel bitsPerPixel)
        {
            this.width = width;
            this.height = height;
            bitCount = (int)bitsPerPixel;
            WriteHeaders();
            return this;
        }

        void IAviVideoStream.WriteFrame(bool isKeyFrame, byte[] data, int startIndex, int count)
        {
            index.Add(new[] { isKeyFrame ? 0x10 : 0, moviSize, count });
            FourCC("00db");
            file.Write(count);
            file.Write(data, startIndex, count);
            if (count % 2 == 1)
                file.Write((byte)0);
            moviSize += 8 + count + count % 2;
        }

        public void Close()
        {
            if (closed)
                return;
            closed = true;
            if (EmitIndex1)
            {
                FourCC("idx1");
                file.Write(index.Count * 16);
                foreach (int[] entry in index)
                {
                    FourCC("00db");
                    file.Write(entry[0]);
                    file.Write(entry[1]);
                    file.Write(entry[2]);
                }
            }
            file.Seek(0, SeekOrigin.Begin);
            WriteHeaders();
            file.Close();
        }

        public void Dispose() { Close(); }

        private void WriteHeaders()
        {
            int frameSize = width * height * bitCount / 8;
            FourCC("RIFF"); file.Write(HeaderSize - 8 + moviSize - 4 + (EmitIndex1 ? 8 + index.Count * 16 : 0)); FourCC("AVI ");
            FourCC("LIST"); file.Write(192); FourCC("hdrl");
            FourCC("avih"); file.Write(56);
            Ints(1000000 / FramesPerSecond, frameSize * FramesPerSecond, 0, EmitIndex1 ? 0x10 : 0, index.Count, 0, 1, frameSize, width, height, 0, 0, 0, 0);
            FourCC("LIST"); file.Write(116); FourCC("strl");
            FourCC("strh"); file.Write(56); FourCC("vids");
            Ints(0, 0, 0, 0, 1, FramesPerSecond, 0, index.Count, frameSize, -1, 0);
            file.Write((short)0); file.Write((short)0); file.Write((short)width); file.Write((short)height);
            FourCC("strf"); file.Write(40);
            Ints(40, width, height);
            file.Write((short)1); file.Write((short)bitCount);
            Ints(0, frameSize, 0, 0, 0, 0);
            FourCC("LIST"); file.Write(moviSize); FourCC("movi");
        }

        private void Ints(params int[] values)
        {
            foreach (int v in values)
                file.Write(v);
        }

        private void FourCC(string code) { file.Write(Encoding.ASCII.GetBytes(code)); }
    }
}
