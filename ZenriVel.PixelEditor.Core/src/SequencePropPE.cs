/*
 * Holds a prop's pixel-editor sequence data as exactly two effect tracks and drives them through
 * playback, intensity lookup, color mixing and XML. ResetTicks sets the start tick and DoTick then
 * advances or jumps both tracks in step, while GetIntensityValue and GetMixedColor combine what
 * the two tracks produce. ImportSESequence reads a PropClass's channel-based events, renders them
 * frame by frame into an AVI file and places one movie effect on track 0.
 * RemoveChannelsFromSESequence clears those same channels from the sequence. WriteXml and ReadXml
 * save and restore each track under a "track" element whose id gives its index.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.DotNetShared;
using BelmeVan;
using RiffLib;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// represents a prop as it's used in the pixel editor
    /// </summary>
    public class SequencePropPE : SequencePropBase, IPropPlayback
    {
        //The foundation of Pixel Editor sequence properties is the rule that
        //each prop has exactly 2 event collections exactly.
        //if the sequence loads a sequence that doesn't obey the above rule, then we will
        //have to run a routing to resolve that.
        readonly SeqEventCollectionPE[] EventTracks = new SeqEventCollectionPE[2];

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="prop">prop or roup that belongs to this sequence</param>
        /// <param name="seq">sequence object</param>
        public SequencePropPE(IPropOrGroup prop, SequenceClass seq)
            : base(prop, seq)
        {
            //we always init with 2 event tracks, one for each mix channel.
            EventTracks = new SeqEventCollectionPE[2];

            //create 2 instances of SeqEventCollectionPE, one for each mix channel
            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                // Both tracks are bound back to this prop and to the same prop or group passed in.
                EventTracks[trackIdx] = new SeqEventCollectionPE(this, prop);
                // Only track 0 carries the prop's name, so in the grid the name appears once for
                // the pair of rows.
                EventTracks[trackIdx].GridDisplayName = trackIdx == 0 ? PropOrGroup.Name : string.Empty;
            }

            // New props are shown in the grid; ReadXml replaces this with the saved ShowInGrid
            // attribute when one is present.
            ShowInGrid = true;
        }

        /// <summary>
        /// gets an event track
        /// </summary>
        /// <param name="trackIdx">event track to get.</param>
        /// <returns>event track collection</returns>
        public override SeqEventCollectionBase GetEventTrack(int trackIdx)
        {
            // The index must be 0 or 1; any other value throws IndexOutOfRangeException.
            return EventTracks[trackIdx];
        }

        /// <summary>
        /// Returns the same track as GetEventTrack, but typed as SeqEventCollectionPE so callers
        /// need no cast.
        /// </summary>
        public SeqEventCollectionPE GetEventTrackPE(int trackIdx)
        {
            return EventTracks[trackIdx];
        }

        /// <summary>
        /// Gets the number of event tracks in this prop.
        /// </summary>
        public override int EventTrackCount
        {
            // Always 2, because the array is created with a fixed length and never replaced.
            get { return EventTracks.Count(); }
        }


        /// <summary>
        /// Gets the sequence method that this prop uses.
        /// </summary>
        public override PropSequenceMethod SequenceMethod
        {
            get { return PropSequenceMethod.PixelEditor; }
        }

        /// <summary>
        /// Prepare for playback
        /// </summary>
        /// <param name="firstTick">tick at which playback starts</param>
        public void ResetTicks(int firstTick)
        {
            // Later DoTick calls made without an argument step forward from this value.
            m_CurrentTick = firstTick;

            //apply the first tick; this will cause the tunes to go to the right spot.
            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                // Each track is reset to the same start tick, so both mix channels begin in step.
                EventTracks[trackIdx].Reset(firstTick);
            }
        }

        /// <summary>
        /// sums the count of events in both tracks
        /// </summary>
        /// <returns></returns>
        public int EventCount()
        {
            // Gives 0 when neither track holds an event.
            int cnt = 0;

            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                cnt += EventTracks[trackIdx].EventCount;
            }

            return cnt;
        }



        /// <summary>
        /// field to store the current tick in the event of playback
        /// </summary>
        private int m_CurrentTick = 0;

        /// <summary>
        /// run a clock tick
        /// </summary>
        public void DoTick(int actualtick = -1)
        {
            // A negative argument, including the default -1, steps one tick forward (10 becomes
            // 11); any other value jumps straight there (DoTick(50) sets 50).
            if (actualtick < 0)
                m_CurrentTick++;
            else
            {
                m_CurrentTick = actualtick;
            }

            //apply the tick in all tracks
            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                // Both tracks get the same tick, which keeps the two mix channels aligned.
                EventTracks[trackIdx].DoTick(m_CurrentTick);
            }
        }



        /// <summary>
        /// Gets the intensity value, given a channel index and a tick.
        /// </summary>
        /// <param name="channelIdx">channel index of the channel to get the intensity for</param>
        /// <param name="tick">tick at which to get the intensity</param>
        /// <param name="intensity">resulting intensity at that point in time</param>
        /// <param name="hasEffect">does the intensity represent an appreciable opacity</param>
        public override void GetIntensityValue(int channelIdx, int tick, out byte intensity, out bool hasEffect)
        {
            // The outputs start at zero and false so that the loop can take the maximum over the
            // tracks.
            intensity = 0;
            hasEffect = false;

            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                SeqEventCollectionPE track = EventTracks[trackIdx];
                // The brighter track wins: if track 0 gives 80 and track 1 gives 200, the result
                // is 200.
                intensity = Math.Max(intensity, track.GetIntensityValue(tick, channelIdx));
                // True when either track has an effect at this tick.
                hasEffect = hasEffect || track.HasEffect(tick);
            }
        }

        public int RemoveChannelsFromSESequence()
        {
            // A group is not a PropClass, so the cast gives null and the method returns 0 without
            // changing the sequence.
            PropClass prop = this.PropOrGroup as PropClass;
            int cnt = 0;

            if (prop != null)
            {
                foreach (PropNodeClass node in prop.NodeList)
                {
                    for (int channelIdx = 0; channelIdx < node.ChannelCount; channelIdx++)
                    {
                        // Sums the counts that ClearMigratedChannel returns for every channel of
                        // every node.
                        cnt += this.Sequence.ClearMigratedChannel(node.Channels[channelIdx]);
                    }
                }
            }

            //if changes are made, set dirty flag of the sequence so we know PE/SE XML is out of sync
            if (cnt > 0)
            {
                // The flag is set only when something was cleared, so a call that clears nothing
                // leaves it as it was.
                this.Sequence.UnsavedSEChanges = true;
            }

            return cnt;
        }

        /// <summary>
        /// Loads a standard sequence event for a prop and converts it to a PE event
        /// renders the prop's channels to a video file and stores it in a movie effect.
        /// </summary>
        public void ImportSESequence()
        {
            // Only a PropClass has the node list and buffer size this import needs; for a group
            // nothing happens.
            PropClass prop = this.PropOrGroup as PropClass;
            if (prop == null)
                return;

            int bufferWi = prop.BufferWi;
            int bufferHt = prop.BufferHt;

            SequencePropSE se = new SequencePropSE(prop, Sequence);
            // There are three slots per buffer cell, one each for red, green and blue; a 4 by 3
            // buffer gives 36 slots.
            int slotCount = prop.BufferHt * prop.BufferWi * 3;
            SeqEventCollectionSE[] events = new SeqEventCollectionSE[slotCount];
            IChannel redChannel, greenChannel, blueChannel;

            foreach (PropNodeClass node in prop.NodeList)
            {
                // Slots are laid out row by row: with a width of 4, the node at x 1, y 2 gets
                // slots 27, 28 and 29.
                int idx = (node.BufferY * bufferWi + node.BufferX) * 3;
                // Only nodes with exactly three channels get tracks; all other slots stay null and
                // render as black.
                if (node.ChannelCount == 3)
                {
                    // The prop's offsetR, offsetG and offsetB choose which of the node's channels
                    // feeds red, green and blue.
                    redChannel = this.Sequence.FindSEChannel(node.Channels[prop.offsetR]);
                    greenChannel = this.Sequence.FindSEChannel(node.Channels[prop.offsetG]);
                    blueChannel = this.Sequence.FindSEChannel(node.Channels[prop.offsetB]);

                    events[idx] = new SeqEventCollectionSE(se, redChannel);
                    events[idx + 1] = new SeqEventCollectionSE(se, greenChannel);
                    events[idx + 2] = new SeqEventCollectionSE(se, blueChannel);
                }
            }

            for (int i = 0; i < events.Length; i++)
            {
                if (events[i] != null)
                {
                    // Intensities are computed ahead of time, so the frame loop below only has to
                    // index IntensityData by tick.
                    events[i].CalculateIntensityValues();
                }
            }

            // The movie file is named after the PE XML file plus "." plus the prop name made safe
            // for file names, plus ".avi".
            string filename = this.Sequence.PEXmlFilename + "." + ZenriVel.DotNetShared.FileUtils.MakeSafeFilename(prop.Name, '_') + ".avi";
            using (rgbArrayClass rgb = new rgbArrayClass())
            {
                //set up an AVI file
                using (AviWriter avi = new AviWriter(filename))
                {
                    rgb.InitBuffer(bufferWi, bufferHt);
                    // Each sequence tick becomes one video frame.
                    avi.FramesPerSecond = 20; //SE always runs at 20 fps
                    avi.EmitIndex1 = true;

                    IAviVideoStream vs = avi.AddVideoStream(bufferWi, bufferHt, BitsPerPixel.Bpp32);

                    // Writes one frame for each tick, from 0 through TotalTicks - 1.
                    for (int tick = 0; tick < Sequence.TotalTicks; tick++)
                    {
                        // The buffer is cleared for each frame, so no pixel carries over from the
                        // previous tick.
                        rgb.Clear();

                        for (int pi = 0; pi < bufferHt; pi++)
                        {
                            for (int pj = 0; pj < bufferWi; pj++)
                            {
                                int idx = (pi * bufferWi + pj) * 3;
                                // A null slot, from a node without three channels, gives intensity
                                // 0.
                                byte rb = events[idx] == null ? (byte)0 : events[idx].IntensityData[tick];
                                byte gb = events[idx + 1] == null ? (byte)0 : events[idx + 1].IntensityData[tick];
                                byte bb = events[idx + 2] == null ? (byte)0 : events[idx + 2].IntensityData[tick];

                                // The column pj is the x coordinate and the row pi is the y
                                // coordinate, which matches the layout used to fill the slots.
                                rgb.SetRGB(pj, pi, rb, gb, bb);
                            }
                        }

                        byte[] data = rgb.GetBytes(true);
                        vs.WriteFrame(true, data, 0, data.Length);
                    }

                    avi.Close();
                }
            }

            using (rgbEffectsMixClass gfx = new rgbEffectsMixClass(prop))
            {
                // Builds the parameter string that pairs a movie effect reading the file just
                // written with a "none" effect.
                string parms = gfx.Parms2String("movie", EffectFactory.MovieParms(filename, false, true), "none", EffectFactory.NoneParms());
                // The effect spans from 0 to the sequence's TotalCentiseconds, so the movie covers
                // the whole sequence; track 1 is left unchanged.
                EventTracks[0].Add(0, Sequence.TotalCentiseconds, 100, 100, parms);
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // When there is no prop or group, no element is written at all.
            if (this.PropOrGroup == null)
                return;

            writer.WriteStartElement(XmlTag);

            writer.WriteAttributeString("id", this.PropOrGroup.id);
            writer.WriteAttributeString("name", this.PropOrGroup.Name);
            writer.WriteAttributeString("ShowInGrid", this.ShowInGrid.ToString());
            // Each track is wrapped in its own element, and the id written here is how ReadXml
            // routes it back to the right slot.
            for (int trackIdx = 0; trackIdx < EventTracks.Length; trackIdx++)
            {
                writer.WriteStartElement("track");
                writer.WriteAttributeString("id", trackIdx.ToString());
                EventTracks[trackIdx].WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Moves the reader onto the prop element so that its attributes can be read.
            reader.MoveToContent();

            string show = reader.GetAttribute("ShowInGrid");

            // When the attribute is missing, the value set in the constructor stays.
            if (!string.IsNullOrEmpty(show))
                this.ShowInGrid = Convert.ToBoolean(show);

            while (reader.ReadToFollowing("track"))
            {
                // A missing id converts to 0, so that track loads into track 0; an id that is not
                // a number throws FormatException.
                int trackIdx = Convert.ToInt32(reader.GetAttribute("id"));

                // Track ids other than 0 and 1 are skipped.
                if (0 <= trackIdx && trackIdx < EventTracks.Length)
                {
                    // The subtree reader keeps each track's ReadXml inside its own track element.
                    using (XmlReader sub = reader.ReadSubtree())
                    {
                        EventTracks[trackIdx].ReadXml(sub);
                    }
                }
            }
        }

        /// <summary>
        /// gets mixed color at point
        /// </summary>
        /// <param name="mixIdx">left or right</param>
        /// <param name="x">x at coord</param>
        /// <param name="y">y at coord</param>
        /// <returns></returns>
        public Color GetMixedColor(MixChannel mixIdx, int x, int y)
        {
            // Left and right each return the combined color of one track alone.
            switch (mixIdx)
            {
                case MixChannel.left:
                    return EventTracks[0].rgbMix.GetMixedColor(MixChannel.combined, x, y);
                case MixChannel.right:
                    return EventTracks[1].rgbMix.GetMixedColor(MixChannel.combined, x, y);
            }

            // Any other MixChannel value falls through to here and merges both tracks with
            // ColorUtils.MixMax.
            Color left = EventTracks[0].rgbMix.GetMixedColor(MixChannel.combined, x, y);
            Color right = EventTracks[1].rgbMix.GetMixedColor(MixChannel.combined, x, y);
            return ColorUtils.MixMax(left, right);
        }
    }
}
