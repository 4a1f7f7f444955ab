using System;
using System.Collections.Generic;
using System.Text;

namespace ZenriVel.PixelEditor.Core
{
    using BelmeVan; // RALLEREX Type Library

    /// <summary>
    /// Wraps the RALLEREX COM sequence and builds lookups of physical channels by address, unaddressed
    /// channels, and RGB parents.
    /// </summary>
    public class SESequenceClass : IDisposable
    {
        protected Sequence RALLEREXSeq;
        readonly private List<IChannel> m_MetaChannels = new List<IChannel>();
        readonly private Dictionary<String, IChannel> m_PhysicalChannels = new Dictionary<string, IChannel>();
        readonly private Dictionary<IChannel, IChannelGroup> m_RgbMap = new Dictionary<IChannel, IChannelGroup>();

        /// <summary>
        /// Indexed by the channel's network number, so a network above 15 throws in Channel2String.
        /// </summary>
        public String[] RallerexNetNames = new String[] {"Regular", "Aux A", "Aux B", "Aux C", 
                                            "Aux D", "Aux E", "Aux F", "Aux G", "Aux H", 
                                            "Aux I", "Aux J", "Aux K", "Aux L", "Aux M", 
                                            "Aux N", "Aux O"};

        public string Load(String RALLEREXFilename)
        {
            String warnings = String.Empty;

            // Any failure during load is returned as warning text instead of being thrown, so the
            // caller must inspect the returned string.
            try
            {
                RALLEREXSeq = new Sequence();
                RALLEREXSeq.Load(RALLEREXFilename);
                int trackCount = RALLEREXSeq.TrackCount;
                for (int i = 0; i < trackCount; i++)
                {
                    // Only the first track reports conflicts; later tracks usually repeat the same
                    // channels and would flood the warnings.
                    warnings += LoadChannelDictionaries(RALLEREXSeq.Track(i), i == 0);
                }
            }
            catch (Exception exc)
            {
                warnings += exc.ToString();
            }
            return warnings;
        }

        public String MusicFilename { get { return RALLEREXSeq.MusicFilename; } }
        public bool HasMusicFile { get { return RALLEREXSeq.HasMusicFile; } }
        public int TrackCount { get { return RALLEREXSeq.TrackCount; } }
        public int TimingGridCount { get { return RALLEREXSeq.TimingGridCount; } }

        public ITimingGrid GetTimingGrid(int timingGridIdx)
        {
            return RALLEREXSeq.TimingGrid(timingGridIdx);
        }

        public ITrack GetTrack(int trackIdx)
        {
            return RALLEREXSeq.Track(trackIdx);
        }

        public void Save(String filename)
        {
            RALLEREXSeq.Save(filename);
        }

        public void Dispose()
        {
            // After this, the pass-through properties throw a NullReferenceException.
            RALLEREXSeq = null;
        }

        #region external properties and functions

        public int MetaChannelCount
        {
            get { return m_MetaChannels.Count; }
        }
        public IChannel GetMetaChannel(int idx)
        {
            return m_MetaChannels[idx];
        }

        // Returns null if not found.
        public IChannel FindPhysicalChannel(String channelString)
        {
            IChannel channel;
            if (m_PhysicalChannels.TryGetValue(channelString, out channel))
                return channel;
            return null;
        }
        #endregion
        #region internal members

        /// <summary>
        /// Loads m_MetaChannels List and m_PhysicalChannels Dictionary 
        /// 
        /// m_MetaChannels come from unsequenced nodes in the tree, are represented as Channel2Strings in the List
        /// m_PhysicalChannels come from sequenced nodes (there may be some "sampling required" nodes in this list, and metanodes are in the Dictionary)
        /// 
        /// Multiple channel2Strings may beling to the double list, each with a different channel group parent associated with it.  These need to clear
        /// when the effect migrates.
        /// </summary>
        private string LoadChannelDictionaries(IChannelGroup chgroup, bool genWarnings)
        {
            StringBuilder sb = new StringBuilder();
            IChannel conflict;
            for (int i = 0; i < chgroup.ChannelGroupCount; i++)
            {
                IChannelGroup childGroup = chgroup.channelGroup(i);
                try
                {
                    if (childGroup.ChannelGroupType == enumChannelGroupType.CHANNEL_GROUP_TYPE_CHANNEL)
                    {
                        // Mono-channel groups are assumed to also implement IChannel.
                        IChannel childChannel = childGroup as IChannel;
                        if (childChannel.PhysicalSettingsAreComplete)
                        {
                            // The address string is the dictionary key, so two channels with the
                            // same device, network, unit and circuit collide.
                            String name = SequenceClass.Channel2String((int)childChannel.DeviceType, childChannel.Network, childChannel.Unit, childChannel.Circuit);
                            if (m_PhysicalChannels.TryGetValue(name, out conflict))
                            {
                                // On a duplicate address the first channel seen keeps the key and
                                // the later one is left out of both lookups.
                                if (genWarnings)
                                    sb.AppendLine("Channel conflict: [" + Channel2String(conflict) + "] is assigned to both \"" + conflict.Name + "\" and \"" + childChannel.Name + "\"");
                            }
                            else
                            {
                                m_PhysicalChannels.Add(name, childChannel);
                                if (chgroup.ChannelGroupType == enumChannelGroupType.CHANNEL_GROUP_TYPE_RGB_CHANNEL)
                                {
                                    // Only channels whose direct parent is an RGB group are
                                    // mapped, which lets ClearMigratedChannel rename that group.
                                    m_RgbMap.Add(childChannel, chgroup);
                                }
                            }
                        }
                        else
                        {
                            // Channels without full physical settings go to the meta list, and the
                            // same channel may be added once per track.
                            m_MetaChannels.Add(childChannel);
                        }
                    }
                    else
                    {
                        sb.Append(LoadChannelDictionaries(childGroup, genWarnings));
                    }
                }
                catch (Exception ex)
                {
                    // A channel that fails is left out and reported; the rest of the group still loads.
                    sb.AppendLine("Channel \"" + childGroup.Name + "\": " + ex.Message);
                }
            }
            return sb.ToString();
        }

        public string Channel2String(IChannel channel)
        {
            switch (channel.DeviceType)
            {
                case enumDeviceType.DEVICE_TYPE_RALLEREX:
                    // Unit prints as two hex digits, for example unit 16 gives "10".
                    return channel.DeviceTypeName + " network=" + RallerexNetNames[channel.Network] + " unit=" + channel.Unit.ToString("X2") + " circuit=" + channel.Circuit;
                case enumDeviceType.DEVICE_TYPE_DMX_UNIVERSE:
                    return channel.DeviceTypeName + " universe=" + channel.Network + " ch=" + channel.Circuit;
                default:
                    return channel.DeviceTypeName;
            }
        }

        /// <summary>
        /// This routine sets the name back to the current channel name, and changes the device type back to none.
        /// It essentially undoes a migrate effect function call to the graph for the given channel.
        /// </summary>
        public void ClearMigratedChannel(IChannel channel)
        {
            if (channel.EffectEventCount > 0)
            {
                // The last event's end is taken as the end of all effects, which assumes events
                // are kept in time order.
                int endTime = channel.EffectEvent(channel.EffectEventCount - 1).endCentisecond;
                // Overwrites the channel's whole effect range with zero intensity so that the RALLEREX
                // side outputs nothing.
                channel.ApplyEffect(enumEffectType.EFFECT_TYPE_INTENSITY, null, null, 0, endTime, 0, 0, false, false);
            }
            // The prefix check keeps repeated calls from stacking "Migrated to PE-" on the name.
            if (!channel.Name.StartsWith("Migrated to"))
            {
                channel.Name = "Migrated to PE-" + channel.Name;
            }
            channel.DeviceType = enumDeviceType.DEVICE_TYPE_NONE;

            IChannelGroup chGroup;
            if (m_RgbMap.TryGetValue(channel, out chGroup))
            {
                if (!chGroup.Name.StartsWith("Migrated to"))
                {
                    chGroup.Name = "Migrated to PE-" + chGroup.Name;
                }
            }

        }

        #endregion


    }
}
