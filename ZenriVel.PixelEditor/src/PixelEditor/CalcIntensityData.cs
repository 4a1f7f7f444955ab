using System;
using System.Threading;
using System.Threading.Tasks;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Recalculates a sequence's intensity data in the background, as FormCalcIntensityWait does
    /// in the foreground.
    /// </summary>
    public static class CalcIntensityData
    {
        /// <summary>
        /// Calculates the tracks that need it on a worker thread. IntensityDataState is
        /// calculating until no track needs it any more, then ready (error on a failure);
        /// IntensityDataStateChanged is raised on the worker thread.
        /// </summary>
        public static void BackgroundCalc(SequenceClass seq)
        {
            seq.IntensityDataState = IntensityDataStateEnum.calculating;
            CancellationToken token = seq.CancellationToken;
            Task.Run(() =>
            {
                try
                {
                    // One pass at a time per sequence; a later call's pass finds the tracks
                    // changed since.
                    lock (seq)
                    {
                        for (var tracks = seq.TracksNeedingRecalc(true); tracks.Count > 0; tracks = seq.TracksNeedingRecalc(true))
                        {
                            foreach (SeqEventCollectionBase track in tracks)
                            {
                                if (token.IsCancellationRequested)
                                    return;
                                track.CalculateIntensityValues();
                            }
                        }
                    }
                    seq.IntensityDataState = IntensityDataStateEnum.ready;
                }
                catch (Exception)
                {
                    if (!token.IsCancellationRequested)
                        seq.IntensityDataState = IntensityDataStateEnum.error;
                }
            }, token);
        }
    }
}
