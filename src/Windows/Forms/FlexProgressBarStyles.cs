namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// How FlexProgressBarRenderer fills the bar; Marquee runs the background marquee thread.
    /// </summary>
    public enum FlexProgressBarStyles
    {
        Smooth,
        Blocks,
        SmoothBlocks,
        Marquee
    }
}
