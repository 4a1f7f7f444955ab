using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Meteors in the palette colours falling down (or up, left, right) a pixel a tick, each
    /// with a tail fading over Length percent of the buffer. Count sets how many start: a
    /// meteor starts in each line across with a chance of Count in 200 a tick.
    /// Parameters: count,length,direction, e.g. "10,25,down".
    /// </summary>
    public class MeteorsEffect : EffectBaseClass
    {
        private class Meteor
        {
            public int Across, Along, ColorIndex;
        }

        private readonly Setting count, length, direction;
        private readonly Random random = new Random();
        private readonly List<Meteor> meteors = new List<Meteor>();
        private long lastTick = -1;

        public MeteorsEffect()
        {
            count = AddSlider("Count", 1, 100, 10, "SLIDER_Meteors_Count");
            length = AddSlider("Trail Length", 1, 100, 25, "SLIDER_Meteors_Length");
            direction = AddChoice("Direction", new[] { "down", "up", "left", "right" }, 0, "CHOICE_Meteors_Effect");
        }

        public override void ResetState(bool resetState)
        {
            if (!resetState) return;
            meteors.Clear();
            lastTick = -1;
        }

        public override void Render()
        {
            bool vertical = direction.Value < 2;
            int along = vertical ? buffer.height : buffer.width, across = vertical ? buffer.width : buffer.height;
            int tail = Math.Max(1, along * length.Value / 100);
            if (buffer.Tick != lastTick)
            {
                lastTick = buffer.Tick;
                foreach (Meteor m in meteors) m.Along++;
                meteors.RemoveAll(m => m.Along - tail >= along);
                for (int a = 0; a < across; a++)
                    if (random.Next(200) < count.Value)
                        meteors.Add(new Meteor { Across = a, ColorIndex = random.Next(Math.Max(1, buffer.ColorCount)) });
            }
            buffer.Clear();
            foreach (Meteor m in meteors)
                for (int t = 0; t < tail; t++)
                {
                    int d = m.Along - t, pos = direction.Value == 0 || direction.Value == 3 ? d : along - 1 - d;
                    Color c = EffectBufferClass.Blend(buffer.PaletteColor(m.ColorIndex), Color.Black, (double)t / tail);
                    if (d >= 0) buffer.SetPixel(vertical ? m.Across : pos, vertical ? pos : m.Across, c);
                }
        }
    }
}
