namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// How copied cells are placed into a selected area when pasting.
    /// </summary>
    public enum PasteMode
    {
        /// <summary>
        /// Copy cell-for-cell
        /// </summary>
        PasteByCell,

        /// <summary>
        /// Paste so that the copied and select line up temporally
        /// </summary>
        PasteByTime,

        /// <summary>
        /// Stretch the copied data to fit when its wider than the selected area
        /// </summary>
        StretchToFit,

        /// <summary>
        /// Repeat the copied data to fit into the selected area
        /// </summary>
        RepeatToFit
    }
}
