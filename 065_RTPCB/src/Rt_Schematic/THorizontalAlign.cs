/*
 * Three horizontal alignments with centre at 0, not left, so default(THorizontalAlign) is
 * eHorizontalCentreAlign rather than eLeftAlign.
 */
namespace Rt_Schematic;

/// <summary>
///     Represents horizontal alignment settings.
/// </summary>
public enum THorizontalAlign : int
{
    eHorizontalCentreAlign = 0,

    eLeftAlign = 1,

    eRightAlign = 2

}

public static class THorizontalAlignConsts
{
    public const THorizontalAlign First = THorizontalAlign.eHorizontalCentreAlign;

    public const THorizontalAlign Last = THorizontalAlign.eRightAlign;

}
