namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

/// <summary>
/// Contains constants for board rendering
/// </summary>
public class Consts
{
    /// <summary>
    /// Section offset on x-axis
    /// </summary>
    public const double DefaultSectionOffsetX = 1.0;
    /// <summary>
    /// Section offset on y-axis
    /// </summary>
    public const double DefaultSectionOffsetY = 1.0;

    /// <summary>
    /// Default border thickness
    /// </summary>
    public const double BorderThickness = 1.0;
    /// <summary>
    /// Selection border thickness
    /// </summary>
    public const double SelectionBorderThickness = 4.0;
    /// <summary>
    /// Validation border thickness
    /// </summary>
    public const double ValidationBorderThickness = 2.0;
    /// <summary>
    /// Default layer height
    /// </summary>
    public const double DefaultLayerHeight = 22.0;

    /// <summary>
    /// Default column header offset
    /// </summary>
    public const double DefaultColumnHeaderOffset = 6.0;

    /// <summary>
    /// Default column height
    /// </summary>
    public const double DefaultColumnHeight = 22.0;
}
