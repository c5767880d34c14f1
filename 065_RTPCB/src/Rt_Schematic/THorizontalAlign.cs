namespace Rt_Schematic;

/// <summary>
///     Represents horizontal alignment settings.
/// </summary>
public enum THorizontalAlign : int
{
    /// <summary>
    /// Centre is zero and so the default, not left alignment.
    /// </summary>
    eHorizontalCentreAlign = 0,

    eLeftAlign = 1,

    eRightAlign = 2,
    eHJustify_Left = 3,
    eHJustify_Center = 4,
    eHJustify_Right = 5,
    THA_Left = 6,
    HAlign_Center = 7

}

public static class THorizontalAlignConsts
{
    public const THorizontalAlign First = THorizontalAlign.eHorizontalCentreAlign;

    public const THorizontalAlign Last = THorizontalAlign.HAlign_Center;

}
