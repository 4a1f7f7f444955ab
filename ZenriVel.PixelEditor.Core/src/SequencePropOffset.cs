namespace ZenriVel.PixelEditor.Core
{
    using BelmeVan;

    /// <summary>
    /// A structure used by groups to retain the offset of a prop into its phys channles
    /// 
    /// The parent list is built by the parser
    /// but the children list populated by the graph loader
    /// </summary>
    public class SequencePropOffset
    {
        /// <summary>
        /// chOffset is where this prop's channels start within the group's channel space.
        /// </summary>
        public SequencePropOffset(SequencePropBase seqProp, int chOffset)
        {
            SeqProp = seqProp;
            ChannelOffset = chOffset;
        }

        public SequencePropBase SeqProp { get; private set; }
        public int ChannelOffset { get; private set; }

        public void GetIntensityValue(int channelIdx, int tick, out byte intensity, out bool hasEffect)
        {
            // Maps the prop's own channel index into the group's channel space.
            SeqProp.GetIntensityValue(ChannelOffset + channelIdx, tick, out intensity, out hasEffect);
        }
    }
}
