using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// A named palette kept in the settings file: the palette string of an effect buffer.
    /// </summary>
    public class PaletteClass : SharedObjectBase
    {
        public PaletteClass() : base(null) { }

        public string Palette { get; set; }

        public void String2Palette(string palette)
        {
            Palette = palette;
        }
    }
}
