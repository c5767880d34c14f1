/*
 * Seven cross-reference location styles, numbered 0 through 6 with no gaps, and constants bounding
 * them.
 */
namespace RT_Workspace;

public enum TCrossRefLocationStyle
{
    eCrossRefLocationNone = 0,
    eCrossRefLocationZone = 1,
    eCrossRefLocationXY = 2,
    eLocationBeforeDesignator = 3,
    cCrossRefLocationStyle_SingleLetter = 4,
    LineNumber = 5,
    TCRLS_REFERENCE_C_R_NET = 6
}

/// <summary>
/// First is 0 and Last is 6, so a cast integer inside that range names a declared style.
/// </summary>
public static class TCrossRefLocationStyleConsts
{
    public const TCrossRefLocationStyle First = TCrossRefLocationStyle.eCrossRefLocationNone;
    public const TCrossRefLocationStyle Last = TCrossRefLocationStyle.TCRLS_REFERENCE_C_R_NET;
}
