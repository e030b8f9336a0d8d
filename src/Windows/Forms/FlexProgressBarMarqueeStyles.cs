namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// How the moving marquee rectangle is filled: one gradient bar or separate blocks.
    /// </summary>
    public enum FlexProgressBarMarqueeStyles
    {
        Smooth,
        Blocks
    }
}
