namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// No effect: the buffer stays black.
    /// </summary>
    public class NoneEffect : EffectBaseClass
    {
        public override int MaxColorsUsed { get { return 0; } }

        public override void Render()
        {
            buffer.Clear();
        }
    }
}
