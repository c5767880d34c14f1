namespace RT_Workspace;

/// <summary>
/// How a cross-reference shows location. Values cross to native code, so keep the numbers fixed.
/// </summary>
public enum TCrossRefLocationStyle
{
    eCrossRefLocationNone = 0,
    eCrossRefLocationZone = 1,
    eCrossRefLocationXY = 2,
    eLocationBeforeDesignator = 3,
    cCrossRefLocationStyle_SingleLetter = 4
}

public static class TCrossRefLocationStyleConsts
{
    public const TCrossRefLocationStyle First = TCrossRefLocationStyle.eCrossRefLocationNone;
    public const TCrossRefLocationStyle Last = TCrossRefLocationStyle.cCrossRefLocationStyle_SingleLetter;
}
