/*
 * Stores the symbols of a feature control frame as a byte enum with fifteen contiguous values, 0
 * to 14. IDraftsman_FeatureControlFrameItem reads and writes it.
 */
namespace RT_Draftsman;

public enum TControlFrameSymbol : byte
{
    cfsUnknown = 0,
    cfsStraightness = 1,
    cfsFlatness = 2,
    cfsCircularityRoundness = 3,
    cfsCylindricity = 4,
    cfsProfileOfALine = 5,
    cfsProfileOfASurface = 6,
    cfsAngularity = 7,
    cfsPerpendicularity = 8,
    cfsParallelism = 9,
    cfsPosition = 10,
    cfsConcentricity = 11,
    cfsSymmetry = 12,
    cfsCircularRunout = 13,
    cfsTotalRunout = 14,
}

/// <summary>
/// First is cfsUnknown, so a loop from First to Last also visits the no-symbol value.
/// </summary>
public static class TControlFrameSymbolConsts
{
    public const TControlFrameSymbol First = TControlFrameSymbol.cfsUnknown;
    public const TControlFrameSymbol Last = TControlFrameSymbol.cfsTotalRunout;
}
