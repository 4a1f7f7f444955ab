/*
 * Playback placement choices; hidden is the zero default, then two window options.
 */
namespace ZenriVel.PixelEditor
{
    enum PlaybackLocationEnum
    {
        hidden, MainWindow, SeparateWindow
    }
}
