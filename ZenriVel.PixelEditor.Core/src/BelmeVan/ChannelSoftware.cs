/*
 * Declares the managed side of a few native COM interfaces and enums for channel data, so managed
 * code can call native objects through IUnknown-based vtables. IChannelGroup is the common tree
 * node: channelGroup(index) and ChannelGroupCount walk its children, and ChannelGroupType tells
 * which kind each node is. IChannel and ITrack extend it. The enum values are compared with device
 * and type codes read from files elsewhere, so they must keep the native numbering.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelmeVan
{
    // Barebones interop support so that the channel controls in the OR app
    // can be shared between the OR and PE apps.
    //
    //
    // VS 2010:
    //  Tools | Create Guid 
    //   from sample C#
    //     make xxx formatted like System.Runtime.InteropServices.GuidAttribute = "73031A30-D8DB-11CE-B8B3-444553540000")>
    // 
    //   from .h file in BelmeVan from INFO.EXE
    //     take the UUID, remove the - and delimit with _
    //	 example: 66C1D9C7-DF23-4E29-A987-77927794C635 -->66C1D9C7_DF23_4E29_A987_77927794C635
    // Interfaces are from $(ProjectDir)..\..\OR App\BelmeVan.tlh

    #region Interfaces

    /* These are just the members we need for the editor app */

    // BelmeVan.h line 422 
    [
        ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("858C65B3-CB6F-4D1A-9ED3-91BAEFD91EDC")
    ]
    public interface ITimingGrid
    {
        /// <summary>
        /// Members of an IUnknown interface are called by vtable slot in declaration order.
        /// Reordering, inserting or removing any member shifts every later call onto the wrong
        /// native method.
        /// </summary>
        void AddTiming([In] int centisecond, [In] int snapCentiseconds, [In] int centisecondLimit);
        /// <summary>
        /// IndexerName turns this indexer into a TimingCount property that takes centisecondLimit.
        /// C# code reads it as grid[limit].
        /// </summary>
        [IndexerName("TimingCount")]
        int this[[In] int centisecondLimit] { get; }
        void DeleteTimingAtIndex([In] int index, [In] int centisecondLimit);
        int endCentisecond([In] int index, [In] int centisecondLimit);
        int startCentisecond([In] int index, [In] int centisecondLimit);
        int FindClosestTimingIndex([In] int centisecond, [In] int centisecondLimit);
        int FindTimingIndex([In] int centisecond, [In] int centisecondLimit);
        /// <summary>
        /// In COM interface calls a bool is marshaled as VARIANT_BOOL by default, so these flags
        /// arrive from the native side as true or false.
        /// </summary>
        bool CanInsertTiming { get; }
        bool CanDeleteTiming { get; }
        bool IsFixed { get; }
        bool CanDragTiming { get; }
        void DragTiming([In] int index, [In] int centisecond, [In] int centisecondLimit);

        /// <summary>
        /// Timing name
        /// </summary>
        string Name {[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;[param: global::System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    };

    // BelmeVan.h line 1123 
    [
         ComImport,
         InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
         Guid("66C1D9C7-DF23-4E29-A987-77927794C635")
     ]
    public interface IChannel : IChannelGroup
    {
        /// <summary>
        /// Both snapshots cross as COM interface pointers. Times are in centiseconds, so 150 to 300
        /// spans 1.5 to 3 seconds.
        /// </summary>
        void ApplyEffect([In] enumEffectType EffectType, [In, MarshalAs(UnmanagedType.Interface)] ChannelGroupNodeSnapshot startSnapshot, [In, MarshalAs(UnmanagedType.Interface)] ChannelGroupNodeSnapshot endSnapshot, [In] int startCentisecond, [In] int endCentisecond, [In] int StartIntensity, [In] int EndIntensity, [In] bool background, [In] bool foreground);
        /// <summary>
        /// Name is declared here as well as on IChannelGroup, so a call through an IChannel
        /// reference binds to this declaration.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int Circuit { get; [param: In] set; }
        enumDeviceType DeviceType { get; [param: In] set; }
        int EffectEventCount { get; }
        byte Unit { get; [param: In] set; }
        int FindEffectEventIndex([In] int centisecond);
        [return: MarshalAs(UnmanagedType.Interface)]
        EffectEvent EffectEvent(
        [In] int index);
        int Network { get; [param: In] set; }
        bool PhysicalSettingsAreComplete { get; }
        string DeviceTypeName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        byte ColorRed { get; }

        byte ColorGreen { get; }

        byte ColorBlue { get; }
    };

    // BelmeVan.h line 1320 
    [
         ComImport,
         InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
         Guid("15DF8C6C-499D-4959-AE8C-9D755D2338BA")
     ]
    public interface ITrack : IChannelGroup
    {
        /// <summary>
        /// Track length in centiseconds, so 6000 means 60 seconds.
        /// </summary>
        int TotalCentiseconds { get; [param: In] set; }
    };

    // BelmeVan.h line 1259 
    [
        ComImport,
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("A04C1160-A099-4368-8269-C48C0C6EDDB8")
    ]
    public interface IChannelGroup
    {
        /// <summary>
        /// Children are reached by index alongside ChannelGroupCount. ChannelGroupType then tells
        /// whether a child is a channel, track, RGB channel or a list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IChannelGroup channelGroup(
            [In] int index);
        int ChannelGroupCount { get; }
        enumChannelGroupType ChannelGroupType { get; }
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    };

    #endregion Interfaces

    /* Enums just involved in the interfaces above */
    #region Enums

     // BelmeVan.h line 455 
     public enum enumChannelGroupType
     {
         /// <summary>
         /// ChannelGroupType returns these numbers across the interop boundary as the enum's
         /// underlying int, so each value must match the native header.
         /// </summary>
         CHANNEL_GROUP_TYPE_CHANNEL = 0,
         CHANNEL_GROUP_TYPE_TRACK = 1,
         CHANNEL_GROUP_TYPE_CHANNEL_LIST = 2,
         CHANNEL_GROUP_TYPE_RGB_CHANNEL = 3,
         CHANNEL_GROUP_TYPE_CHANNEL_GROUP_LIST = 4,
         CHANNEL_GROUP_TYPE_COSMIC_COLOR_DEVICE = 5
     };

     // BelmeVan.h line 580 
     public enum enumDeviceType
     {
         /// <summary>
         /// These values are numbered the same as RALLEREXDeviceType, 0 to 7. The visualizer import
         /// maps only RALLEREX (1) and DMX_UNIVERSE (7) from file device codes.
         /// </summary>
         DEVICE_TYPE_NONE = 0,
         DEVICE_TYPE_RALLEREX = 1,
         DEVICE_TYPE_DIGITAL_IO = 2,
         DEVICE_TYPE_X10 = 3,
         DEVICE_TYPE_DASHER = 4,
         DEVICE_TYPE_BSOFT_DIGITAL_IO = 5,
         DEVICE_TYPE_SEQUENCE = 6,
         DEVICE_TYPE_DMX_UNIVERSE = 7
     };

     // BelmeVan.h line 299 
     public enum enumEffectType
     {
         EFFECT_TYPE_INTENSITY = 0,
         EFFECT_TYPE_SHIMMER = 1,
         EFFECT_TYPE_TWINKLE = 2,
         EFFECT_TYPE_DMX_INTENSITY = 3
     };

    #endregion Enums
}
