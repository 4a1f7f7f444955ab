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
        /// Runs the object one time only.
        /// </summary>
        /// <param name="actualtick">The tick to render; a negative value steps one tick on from the last.</param>
        void DoTick(int actualtick = -1);
    }



    // Which output to read: effect 1 (left), effect 2 (right) or the two mixed.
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
