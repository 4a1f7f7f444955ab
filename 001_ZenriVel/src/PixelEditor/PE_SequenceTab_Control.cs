using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.SiliverlightColor;
using SelroVoControls;

namespace ZenriVel.PixelEditor
{
    //------------------------------------------------------------------

    /// <summary>
    /// User control that allows browsing a sequence.
    /// </summary>
    public partial class PE_SequenceTab_Control : UserControl
    {
        #region Data for a menu item in the Visual Effects menu

        /// <summary>
        /// Hit-test region for one effect in the Visual Effects menu, kept in control pixel
        /// coordinates.
        /// </summary>
        private class VisualEffectsMenuItem
        {
            public VisualEffectsMenuItem(string effect, int x, int y, int width, int height)
            {
                Effect = effect;
                // Rectangle is a struct, so these writes change the field's own copy; the readonly
                // modifier still permits them inside the constructor.
                location.X = x;
                location.Y = y;
                location.Width = width;
                location.Height = height;
            }

            public string Effect { get; private set; }

            /// <summary>
            /// Rectangle.Contains treats the right and bottom edges as exclusive, so a point at x +
            /// width is outside.
            /// </summary>
            public bool Contains(int x, int y) { return location.Contains(x, y); }

            private readonly Rectangle location = new Rectangle();
        }

        #endregion
        //----------------------------------------

        #region Constants

        private static readonly Point InvalidTimingMark = new Point(int.MinValue, int.MinValue);

        #endregion
        //----------------------------------------

        #region Playback state

        private enum PlayStateEnum { Stopped, Paused, Playing }
        #endregion
    }
}
