namespace Melnotro.Edp.UI.Controls
{
    /// <summary>
    /// Represents the display style of highlighted component pins.
    /// </summary>
    public enum PinSelectionFillStyle
    {
        /// <summary>
        /// Displays highlighted pins the same as non-highlighted pins.
        /// </summary>
        Default,

        /// <summary>
        /// Displays highlighted pins with a solid fill.
        /// </summary>
        Solid
    }
}
