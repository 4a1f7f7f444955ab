// Stand-in for the multimedia (high resolution) periodic timer: raises Elapsed every interval
// milliseconds on a worker thread, catching up to the clock rather than drifting.
using System.Diagnostics;
using System.Threading;

namespace System.Timers
{
    public delegate void MultimediaElapsedEventHandler(object sender, MultimediaElapsedEventArgs e);

    public class MultimediaElapsedEventArgs : EventArgs { }

    public class MultimediaTimer : IDisposable
    {
        private readonly double interval;
        private volatile Thread thread;   // the running worker; null when stopped

        public MultimediaTimer(double interval)
        {
            this.interval = interval;
        }

        public event MultimediaElapsedEventHandler Elapsed;

        public void Start()
        {
            if (thread != null)
                return;
            thread = new Thread(Run) { IsBackground = true, Name = "MultimediaTimer" };
            thread.Start();
        }

        public void Stop() { thread = null; }
        public void Close() { Stop(); }
        public void Dispose() { Stop(); }

        private void Run()
        {
            Stopwatch clock = Stopwatch.StartNew();
            double due = 0;
            while (thread == Thread.CurrentThread)
            {
                due += interval;
                double wait = due - clock.Elapsed.TotalMilliseconds;
                if (wait > 0)
                    Thread.Sleep((int)Math.Ceiling(wait));
                else
                    due = clock.Elapsed.TotalMilliseconds;   // late: skip the missed ticks
                if (thread != Thread.CurrentThread)
                    break;
                Elapsed?.Invoke(this, new MultimediaElapsedEventArgs());
            }
        }
    }
}
