using System;
using System.Collections.Generic;
using ZenriVel.DotNetShared;
using System.Drawing;


namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// This interface is implemented by classes which want a piece of the time to render.
    /// </summary>
    public interface IPropPlayback
    {
        /// <summary>
        /// Gets the prop or group of whatever's being played back.
        /// </summary>
        IPropOrGroup PropOrGroup { get; }

        /// <summary>
        /// Asks the class what color is should be using the supplied prop.
        /// </summary>
        /// <param name="mixIdx">Mix channel.</param>
        /// <param name="x">Prop X.</param>
        /// <param name="y">Prop Y.</param>
        /// <returns>Color for that object.</returns>
        Color GetMixedColor(MixChannel mixIdx, int x, int y);

        /// <summary>
        /// Runs the object one time only.  The filtering code is a bit whacky because we let the audio engine call the render tick when it thinks is the right time,
        /// as we dont have a true multi-threaded environment and cant force the timer - which calls DoTick - to be the rigteous timer the routines say it should be.
        /// </summary>
        /// <param name="actualtick">Time in ms of the effect.  Used for filtering - actual time here is rounded to the nearest frametime, then tested to see if it is schedule
        /// for playback on the given frame by seeing if it is on the frametime "unit".  So, if teh frame interval if 25 msec, then the frame at 0 will be rendered, then the calls
        /// at 1-24 will be dropped.  When the call sequence hits 25, it will be rendered, and 26-49 dropped, 50 rendered, 51-74 dropped, and so on.</param>
        void DoTick(int actualtick = -1);
    }



    // Name of the color under the right or left mouse button right now.
    public enum MixChannel
    {
        /// <summary>
        /// Values also serve as indexes, so their order matters.
        /// </summary>
        left = 0,
        right = 1,
        combined = 2
    };

    /// <summary>
    /// Shared interface to deal with only prop or a group of props.
    /// </summary>
    public interface IPropOrGroup
    {
        /// <summary>
        /// ID of the Prop
        /// </summary>
        string id { get; }
        /// <summary>
        /// Name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// SequenceMethod.
        /// </summary>
        PropSequenceMethod SequenceMethod { get; }
        /// <summary>
        /// Arrangement.
        /// </summary>
        PropGroupArrangement Arrangement { get; }
        /// <summary>
        /// Pixel Editor Buffer height
        /// </summary>
        int BufferHt { get; }
        /// <summary>
        /// Pixel Editor Buffer Width
        /// </summary>
        int BufferWi { get; }

        /// <summary>
        /// Gets the name of the channel outputting to this physical or virtual channel.
        /// </summary>
        /// <param name="index">Channel Index</param>
        /// <returns>String</returns>
        string ChannelString(int index);
        /// <summary>
        /// The total number of channels for all the props contained in this prop or group of props.
        /// </summary>
        /// <returns></returns>
        int TotalChannels();

        /// <summary>
        /// Gets the list of props in this group.
        /// </summary>
        /// <returns>The raw list.</returns>
        List<PropClass> GetPropList();

        /// <summary>
        /// Number of props (not pixels) in this group.
        /// </summary>
        int PropCount { get; }
        /// <summary>
        /// Prop bounds in preview units.
        /// </summary>
        float propBoundaryLeft { get; }
        float propBoundaryRight { get; }
        float propBoundaryBottom { get; }
        float propBoundaryTop { get; }

        int EffectBulbSize { get; set; }
        /// <summary>
        /// Callers can compare this to tell whether the prop was re-initialised.
        /// </summary>
        DateTime LastInitTime { get; }

        event EventHandler OnUpdate;
    }
}
