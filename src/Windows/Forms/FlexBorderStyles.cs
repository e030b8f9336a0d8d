namespace FendeZo.Windows.Forms
{
    /// <summary>
    /// The border a FlexControl draws around itself. Standard is first, so an unset field equals
    /// the property's DefaultValue.
    /// </summary>
    public enum FlexBorderStyles
    {
        Standard,
        Rounded,
        None
    }
}
