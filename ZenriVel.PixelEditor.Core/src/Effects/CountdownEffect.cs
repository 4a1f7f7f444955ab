namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// The seconds left, from Seconds down to 0, drawn as the text effect draws its line.
    /// Parameters: seconds,font,size,direction,speed, e.g. "10,Arial,10,none,10".
    /// </summary>
    public class CountdownEffect : TextEffect
    {
        public CountdownEffect() : base(true) { }

        protected override string CurrentText
        {
            get { return System.Math.Max(0, line.Value - buffer.Tick / 20).ToString(); }
        }
    }
}
