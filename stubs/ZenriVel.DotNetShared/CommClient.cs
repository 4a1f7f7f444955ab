// Stand-in for the shared library's link to the suite's control panel (CommClient), which drives
// real lights. Nothing is sent anywhere: while Enabled it keeps the last value sent to each
// channel; a block (StartBlock/SendBlock, nestable) holds values back until the outer SendBlock.
using System;
using System.Collections.Generic;

namespace ZenriVel.DotNetShared
{
    public static class CommClient
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Tuple<int, int, byte, short>, byte> sent = new Dictionary<Tuple<int, int, byte, short>, byte>();
        private static readonly Dictionary<Tuple<int, int, byte, short>, byte> pending = new Dictionary<Tuple<int, int, byte, short>, byte>();
        private static int blockDepth;
        private static bool enabled;

        public static string AppIdentity { get; set; }

        public static bool Enabled
        {
            set { lock (sync) { enabled = value; sent.Clear(); pending.Clear(); } }
        }

        /// <summary>Raised when the control panel link is lost; this stand-in has no link to lose.</summary>
        public static event EventHandler ConnectionFailure;

        public static void SetChannel(int deviceType, int network, byte unit, short circuit, byte intensity)
        {
            lock (sync)
            {
                if (!enabled)
                    return;
                (blockDepth > 0 ? pending : sent)[Tuple.Create(deviceType, network, unit, circuit)] = intensity;
            }
        }

        public static void StartBlock()
        {
            lock (sync) blockDepth++;
        }

        public static void SendBlock()
        {
            lock (sync)
            {
                if (--blockDepth > 0)
                    return;
                blockDepth = 0;
                foreach (var kv in pending)
                    sent[kv.Key] = kv.Value;
                pending.Clear();
            }
        }
    }
}
