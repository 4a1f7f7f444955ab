using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Bursts at random places, each throwing Count particles of one palette colour outwards at
    /// up to Velocity; the particles fall and fade out over Fade ticks. Explosions sets how often
    /// a burst starts (Explosions in 200 a tick), and one starts whenever none is showing.
    /// Parameters: explosions,count,velocity,fade, e.g. "16,50,2,50".
    /// </summary>
    public class FireworksEffect : EffectBaseClass
    {
        private class Particle
        {
            public double X, Y, DX, DY;
            public int Age, ColorIndex;
        }

        private readonly Setting explosions, count, velocity, fade;
        private readonly Random random = new Random();
        private readonly List<Particle> particles = new List<Particle>();
        private long lastTick = -1;

        public FireworksEffect()
        {
            explosions = AddSlider("Explosions", 1, 95, 16, "SLIDER_Fireworks_Number_Explosions");
            count = AddSlider("Particles", 1, 100, 50, "SLIDER_Fireworks_Count");
            velocity = AddSlider("Velocity", 1, 10, 2, "SLIDER_Fireworks_Velocity");
            fade = AddSlider("Fade", 1, 100, 50, "SLIDER_Fireworks_Fade");
        }

        public override void ResetState(bool resetState)
        {
            if (!resetState) return;
            particles.Clear();
            lastTick = -1;
        }

        public override void Render()
        {
            if (buffer.Tick != lastTick)
            {
                lastTick = buffer.Tick;
                foreach (Particle p in particles)
                {
                    p.X += p.DX;
                    p.Y += p.DY;
                    p.DY += 0.02;
                    p.Age++;
                }
                particles.RemoveAll(p => p.Age > fade.Value);
                if (particles.Count == 0 || random.Next(200) < explosions.Value)
                {
                    double x = random.NextDouble() * buffer.width, y = random.NextDouble() * buffer.height * 2 / 3;
                    int color = random.Next(Math.Max(1, buffer.ColorCount));
                    for (int i = 0; i < count.Value; i++)
                    {
                        double angle = random.NextDouble() * 2 * Math.PI, speed = random.NextDouble() * velocity.Value / 4;
                        particles.Add(new Particle { X = x, Y = y, DX = speed * Math.Cos(angle), DY = speed * Math.Sin(angle), ColorIndex = color });
                    }
                }
            }
            buffer.Clear();
            foreach (Particle p in particles)
                buffer.SetPixel((int)p.X, (int)p.Y, EffectBufferClass.Blend(buffer.PaletteColor(p.ColorIndex), Color.Black, (double)p.Age / (fade.Value + 1)));
        }
    }
}
