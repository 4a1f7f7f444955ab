/*
 * Draws a time ruler and an optional waveform for a window of centiseconds, and lets the mouse
 * change that window. Every change of the window goes through SetVisibleRange, which clamps the
 * window, repaints and raises VisibleRangeChanged. Pixel2Centisecond and Centisecond2Pixel map
 * between pixels and time, using Width and the current window, and both painting and mouse
 * handling rely on them. LoadWaveform reduces an audio file to one peak per centisecond. OnPaint
 * later takes the maximum of those peaks over each pixel column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;

namespace SelroVoControls
{
    /// <summary>
    /// Time ruler over the visible span of a sequence grid, with the music's waveform under it. A drag
    /// across it zooms to the dragged span, a right click zooms out, a middle click shows 15 seconds.
    /// </summary>
    public class TimelineControl : UserControl
    {
        /// <summary>
        /// The ruler strip's height in pixels; the waveform band is drawn below it.
        /// </summary>
        private const int RulerHeight = 24;
        private const int DefaultSpan = 1500;   // centiseconds
        private const int MinSpan = 20;
        /// <summary>
        /// Waveform band heights in pixels, indexed by WaveformHeight.
        /// </summary>
        private static readonly int[] WaveHeights = { 0, 40, 80, 120 };
        /// <summary>
        /// Candidate spacings in centiseconds between labelled marks, from 0.1 s to 5 minutes;
        /// OnPaint uses the first one that fits.
        /// </summary>
        private static readonly int[] LabelSteps = { 10, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 30000, 60000, 120000, 300000 };

        private float[] m_peaks = new float[0];  // loudest sample in each centisecond, 0..1
        private int m_waveformHeight;
        /// <summary>
        /// m_dragStartX is -1 whenever no left-button drag is in progress.
        /// </summary>
        private int m_dragStartX = -1, m_dragX;

        public TimelineControl()
        {
            DoubleBuffered = true;
            EndCentisecond = DefaultSpan;
            Height = RulerHeight;
        }

        /// <summary>Raised when the visible span changes.</summary>
        public event EventHandler VisibleRangeChanged;

        public int StartCentisecond { get; private set; }
        public int EndCentisecond { get; private set; }

        /// <summary>Length of the sequence; the span stays inside it.</summary>
        public int TotalCentiseconds { get; set; }

        /// <summary>0 hides the waveform; 1, 2 and 3 show it small, medium and large.</summary>
        public int WaveformHeight
        {
            get { return m_waveformHeight; }
            set
            {
                // Out-of-range levels are clamped rather than rejected, so 7 gives the largest
                // band.
                m_waveformHeight = Math.Max(0, Math.Min(WaveHeights.Length - 1, value));
                Height = RulerHeight + WaveHeights[m_waveformHeight];
                Invalidate();
            }
        }

        /// <summary>Reads the WAV file's peaks; any other file, or none, leaves the waveform empty.</summary>
        public void LoadWaveform(string filename)
        {
            var peaks = new List<float>();
            try
            {
                using (var reader = new WaveFileReader(filename))
                {
                    ISampleProvider samples = reader.ToSampleProvider();
                    int channels = reader.WaveFormat.Channels, rate = reader.WaveFormat.SampleRate, count;
                    // The buffer holds one second of interleaved samples, so each read ends on a
                    // frame boundary.
                    float[] buffer = new float[rate * channels];   // a second at a time, whole frames
                    for (long frame = 0; (count = samples.Read(buffer, 0, buffer.Length)) > 0; frame += count / channels)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // The frame index is converted to a centisecond; at 44100 Hz, frame
                            // 441 falls in centisecond 1.
                            int cs = (int)((frame + i / channels) * 100 / rate);
                            // A slot is appended the first time a centisecond appears, so each
                            // index of peaks is a centisecond.
                            if (cs == peaks.Count)
                                peaks.Add(0);
                            peaks[cs] = Math.Max(peaks[cs], Math.Abs(buffer[i]));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // On any failure, such as a missing file or one that is not WAV, partial results
                // are discarded, so the waveform is empty rather than cut short.
                peaks.Clear();
            }
            m_peaks = peaks.ToArray();
            Invalidate();
        }

        public int Pixel2Centisecond(int x)
        {
            // The long cast keeps x * span from overflowing. With Width 700 and a window of
            // 0..1400, x 350 maps to 700.
            return StartCentisecond + (int)((long)x * (EndCentisecond - StartCentisecond) / Math.Max(1, Width));
        }

        public int Centisecond2Pixel(int centisecond)
        {
            // This is the inverse mapping and truncates toward zero. Times outside the window give
            // x outside 0..Width, which the painting clips.
            return (int)((long)(centisecond - StartCentisecond) * Width / (EndCentisecond - StartCentisecond));
        }

        /// <summary>Shows numerator/denominator of the current span, from the same start.</summary>
        public void ZoomIn(long numerator, long denominator)
        {
            // For example, (1, 2) halves the span; the start stays fixed.
            SetVisibleRange(StartCentisecond, StartCentisecond + (int)((EndCentisecond - StartCentisecond) * numerator / denominator));
        }

        public void ZoomOut(long numerator, long denominator)
        {
            // Because the arguments are the same as for ZoomIn, a ratio above 1 such as (2, 1) is
            // what widens the window.
            ZoomIn(numerator, denominator);
        }

        public void SetVisibleRange(int start, int end)
        {
            // The span is at least MinSpan. If a length is set, the span is capped at that length
            // and the start is pulled back so the end does not pass the length. With length 3000,
            // a request for 2500..3500 becomes 2000..3000.
            int span = Math.Max(MinSpan, end - start);
            if (TotalCentiseconds > 0)
            {
                span = Math.Min(span, TotalCentiseconds);
                start = Math.Min(start, TotalCentiseconds - span);
            }
            StartCentisecond = Math.Max(0, start);
            EndCentisecond = StartCentisecond + span;
            Invalidate();
            if (VisibleRangeChanged != null)
            {
                VisibleRangeChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                m_dragStartX = m_dragX = e.X;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragStartX >= 0)
            {
                m_dragX = e.X;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && m_dragStartX >= 0)
            {
                int x1 = Math.Min(m_dragStartX, e.X), x2 = Math.Max(m_dragStartX, e.X);
                m_dragStartX = -1;
                // A left press that moves 3 pixels or less counts as a click and does not zoom.
                if (x2 - x1 > 3)
                {
                    SetVisibleRange(Pixel2Centisecond(x1), Pixel2Centisecond(x2));
                }
                Invalidate();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The span doubles around the middle: 1000..2000 becomes 500..2500, which
                // SetVisibleRange then clamps.
                int middle = (StartCentisecond + EndCentisecond) / 2, span = EndCentisecond - StartCentisecond;
                SetVisibleRange(middle - span, middle + span);
            }
            else if (e.Button == MouseButtons.Middle)
            {
                SetVisibleRange(StartCentisecond, StartCentisecond + DefaultSpan);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int span = EndCentisecond - StartCentisecond;
            g.FillRectangle(Brushes.LightGoldenrodYellow, 0, 0, Width, RulerHeight);

            // labelled marks at least 70 pixels apart, with four unlabelled ones between
            int step = LabelSteps.FirstOrDefault(s => (long)s * Width / span >= 70);
            // If no step fits, as with a very long span, FirstOrDefault returns 0 and the largest
            // step is used instead.
            step = step == 0 ? LabelSteps.Last() : step;
            // The loop starts at the last multiple of step at or before the start, so the first
            // label lies at or left of the edge.
            for (int cs = StartCentisecond / step * step; cs <= EndCentisecond; cs += step / 5)
            {
                int x = Centisecond2Pixel(cs);
                bool labelled = cs % step == 0;
                g.DrawLine(Pens.Black, x, RulerHeight - (labelled ? 10 : 4), x, RulerHeight);
                if (labelled)
                {
                    // The label format is minutes:seconds.centiseconds; 6150 is shown as 1:01.50.
                    g.DrawString(string.Format("{0}:{1:00}.{2:00}", cs / 6000, cs / 100 % 60, cs % 100), Font, Brushes.Black, x + 2, 0);
                }
            }

            if (m_waveformHeight > 0)
            {
                int top = RulerHeight, height = Height - RulerHeight, middle = top + height / 2;
                g.FillRectangle(Brushes.Black, 0, top, Width, height);
                for (int x = 0; x < Width; x++)
                {
                    // Each column covers at least one centisecond and stops at the end of the
                    // loaded peaks, so columns past the audio stay black.
                    int from = Math.Max(0, Pixel2Centisecond(x)), to = Math.Min(m_peaks.Length, Math.Max(from + 1, Pixel2Centisecond(x + 1)));
                    float peak = 0;
                    for (int cs = from; cs < to; cs++)
                    {
                        peak = Math.Max(peak, m_peaks[cs]);
                    }
                    // A peak of 1.0 reaches both the top and the bottom edge of the band.
                    int half = (int)(peak * height / 2);
                    g.DrawLine(Pens.LimeGreen, x, middle - half, x, middle + half);
                }
            }

            if (m_dragStartX >= 0)
            {
                using (var brush = new SolidBrush(Color.FromArgb(80, Color.Blue)))
                {
                    // The translucent overlay spans the full height between the press point and
                    // the current mouse position.
                    g.FillRectangle(brush, Math.Min(m_dragStartX, m_dragX), 0, Math.Abs(m_dragX - m_dragStartX), Height);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The pixel scale depends on Width, so the whole control is redrawn when it is
            // resized.
            Invalidate();
        }
    }
}
