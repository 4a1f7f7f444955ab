namespace BelmeVan
{
    #region Interfaces

    /// <summary>
    /// Imported COM interface; member order fixes the vtable layout and must stay as declared.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("66C1D9C7-DF23-4E29-A987-77927794C635")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IChannel : BelmeVan.IChannelGroup
    {

        /// <summary>
        /// Colour components are each a byte from 0 to 255.
        /// </summary>
        byte ColorRed { get; }

        byte ColorGreen { get; }

        byte ColorBlue { get; }
    }

    /// <summary>
    /// Member order here also fixes the vtable, so new members go only at the end.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("858C65B3-CB6F-4D1A-9ED3-91BAEFD91EDC")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITimingGrid
    {

        /// <summary>
        /// Both arguments are in centiseconds, so 1.5 seconds is 150.
        /// </summary>
        int FindClosestTimingIndex([global::System.Runtime.InteropServices.InAttribute()] int centisecond, [global::System.Runtime.InteropServices.InAttribute()] int centisecondLimit);

        /// <summary>
        /// Read-only; callers check it before letting a timing mark be dragged.
        /// </summary>
        bool CanDragTiming { get; }

        /// <summary>
        /// Timing name
        /// </summary>
        string Name {[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;[param: global::System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }
    #endregion
}
