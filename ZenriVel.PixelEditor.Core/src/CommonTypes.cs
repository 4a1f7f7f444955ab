using System;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
	/// <summary>
	/// Values that represent our various kinds of data a Prop can be hooked to.
	/// </summary>
    public enum RALLEREXDeviceType
    {
        /// <summary>
        /// Values mirror the COM device types so that casting between the two keeps the meaning.
        /// </summary>
        None = 0,
        RALLEREX = 1,
        DIGITAL_IO = 2,
        X10 = 3,
        DASHER = 4,
        BSOFT_DIGITAL_IO = 5,
        SEQUENCE = 6,
        DMX = 7
    }

	/// <summary>
	/// Intensity State Enumeration.  When messing with user data, we check state first to see if it is up-to-date.
	/// </summary>
	public enum IntensityDataStateEnum
	{
		/// <summary>
		/// Unknown.
		/// </summary>	
		unknown, 
		/// <summary>
		/// Calculating.
		/// </summary>	
		calculating,
		/// <summary>
		/// Ready.
		/// </summary>	
		ready,
		/// <summary>
		/// Error.
		/// </summary>	
		error
	};

	/// <summary>
	/// Playback Range enumerations.
	/// </summary>
	public enum PlaybackRange
	{
		/// <summary>
		/// Visible.
		/// </summary>	
		visible,
		/// <summary>
		/// Full.
		/// </summary>	
		full,
		/// <summary>
		/// Beginning 2 Visible.
		/// </summary>	
		beginning2visible,
		/// <summary>
		/// Visible 2 end, etc.
		/// </summary>	
		visible2end
	};

	/// <summary>
	/// MixBrightness Mode.
	/// </summary>
	public enum MixBrightnessMode
	{
		/// <summary>
		/// Full brightness.
		/// </summary>	
		full,

		/// <summary>
		/// Manual.
		/// </summary>	
		manual,

		/// <summary>
		/// Strobe.
		/// </summary>	
		strobe,

		/// <summary>
		/// Fade in and out.
		/// </summary>	
		fade_in_and_out
	};

	#region Prop Stuff
// the underlying order is IMPORTANT. ( strip.PreviewSequenceMethod == 0 )
	/// <summary>
	/// Enum for Prop Sequence Method.
	/// </summary>
	public enum PropSequenceMethod
	{
		/// <summary>
		/// Pixel editor.
		/// </summary>	
		PixelEditor,
		/// <summary>
		/// Traditional.
		/// </summary>	
		Traditional,
	}


	/// <summary>
	/// Enumeration for PropGroup Arrangement.
	/// </summary>
	public enum PropGroupArrangement
	{
		/// <summary>
		/// Horizontal.
		/// </summary>	
		Horizontal,
		/// <summary>
		/// Vertical.
		/// </summary>	
		Vertical,
		/// <summary>
		/// Preview.
		/// </summary>	
		Preview,
        /// <summary>
        /// Ignored
        /// </summary>
        none

	}

    /// <summary>
    /// How the points of a prop's lines are joined.
    /// </summary>
    public enum PropLineType
    {
        /// <summary>
        /// Closed.
        /// </summary>
        Closed,
        /// <summary>
        /// Connected.
        /// </summary>
        Connected,
        /// <summary>
        /// Unconnected.
        /// </summary>
        Unconnected,
        /// <summary>
        /// Points.
        /// </summary>
        Points
    }

    /// <summary>
    /// The shape of the prop.
    /// </summary>
    public enum PropShapeType
    {
        /// <summary>
        /// Defined by some externally defined shape.
        /// </summary>
        Predefined,
        /// <summary>
        /// Defined by the user, using the existing line/point methodology.
        /// </summary>
        Custom
    }

    /// <summary>
    /// Prop string type.
    /// </summary>
    public enum PropStringType
    {
        /// <summary>
        /// Only a single named color.  Used for 1 channel/node.
        /// </summary>
        Traditional, 
        /// <summary>
        /// True RGB, used for 3 channel/node.
        /// </summary>
        RGB,
        /// <summary>
        /// Looks like rgb from pixel editor, but not on the daccord device.  used for 3 channel/node.
        /// </summary>
        DumbRGB
    }

	/// <summary>
	/// Traditional type.
	/// </summary>
	public enum PropTraditionalType
	{
		/// <summary>
		/// One per color.
		/// </summary>	
		Channel_per_color,
		/// <summary>
		/// Multi one channel.
		/// </summary>	
		Multicolor_string_1_ch,
		/// <summary>
		/// Strobe string in 1 channel.
		/// </summary>	
		Strobe_string_1_ch,
	};
	#endregion
}
