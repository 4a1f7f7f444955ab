using System;

namespace ZenriVel.PixelEditor.Effects
{
    /// <summary>
    /// Parameter strings of effects that code, rather than the user, sets up.
    /// </summary>
    public static class EffectFactory
    {
        public static string NoneParms()
        {
            return new NoneEffect().Parms2String();
        }

        /// <summary>
        /// A movie effect playing filename; its first three settings are the file, loop and
        /// scale-to-buffer.
        /// </summary>
        public static string MovieParms(string filename, bool loop, bool scaleToBuffer)
        {
            return Uri.EscapeDataString(filename) + "," + (loop ? "1" : "0") + "," + (scaleToBuffer ? "1" : "0");
        }
    }
}
