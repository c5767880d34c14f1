/*
 * Eight sheet styles for cross references, numbered 0 through 7 with no gaps, with First and Last
 * constants.
 */
namespace RT_Workspace;

public enum TCrossRefSheetStyle
{
    eCrossRefSheetNone = 0,
    eCrossRefSheetName = 1,
    eCrossRefSheetNumber = 2,
    eDesignatorOnly = 3,
    cCrossRefSheetStyle_Left = 4,
    Mixed = 5,
    TCRSS_LINE = 6,
    // Part 167's default style where automatic cross references are allowed.
    eSheetStyleAutomatic = 7
}

/// <summary>
/// Last is the appended automatic style (7), so a loop from First to Last visits eight values.
/// </summary>
public static class TCrossRefSheetStyleConsts
{
    public const TCrossRefSheetStyle First = TCrossRefSheetStyle.eCrossRefSheetNone;
    public const TCrossRefSheetStyle Last = TCrossRefSheetStyle.eSheetStyleAutomatic;
}
