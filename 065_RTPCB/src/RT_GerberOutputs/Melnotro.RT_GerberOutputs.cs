/*
 * Defines the option enums for Gerber output, each numbered from 0 without gaps, and beside each a
 * static class whose First and Last constants name its lowest and highest member, so a loop or
 * range check from First to Last covers every value; TGerberFileKindConsts gives the same pair for
 * TGerberFileKind.
 */
namespace RT_GerberOutputs;

public static class TGerberFileKindConsts
{
    public const TGerberFileKind First = TGerberFileKind.gfkUndefined;
    /// <summary>
    /// Last here is eFileKind_KAT3_Fab_Drill, so a range over file kinds stops at that member.
    /// </summary>
    public const TGerberFileKind Last = TGerberFileKind.eFileKind_KAT3_Fab_Drill;
}
public enum TGerberVersion
{
    eX2 = 0,
    e724X = 1,
}
public static class TGerberVersionConsts
{
    public const TGerberVersion First = TGerberVersion.eX2;
    public const TGerberVersion Last = TGerberVersion.e724X;
}
public enum TLayerGroupType
{
    lgtNone = 0,
    lgtCopperLayers = 1,
    lgtSilkscreen = 2,
    lgtSolderMask = 3,
    lgtPasteMask = 4,
    lgtMechanicalLayers = 5,
    lgtDrills = 6,
    lgtOtherLayers = 7,
    lgtCustomLayers = 8,
    lgtViaStructures = 9,
    gltBoardOutline = 10,
    gltDrillDrawing = 11,
}
public static class TLayerGroupTypeConsts
{
    public const TLayerGroupType First = TLayerGroupType.lgtNone;
    /// <summary>
    /// Last must move whenever a member is added after gltDrillDrawing (11), or a range built from
    /// First to Last will miss the new value.
    /// </summary>
    public const TLayerGroupType Last = TLayerGroupType.gltDrillDrawing;
}
public enum TOriginPosition
{
    eAbsolute = 0,
    eRelative = 1,
    eCenter = 2,
}
public static class TOriginPositionConsts
{
    public const TOriginPosition First = TOriginPosition.eAbsolute;
    public const TOriginPosition Last = TOriginPosition.eCenter;
}
public enum TOutputFormat
{
    eSingle = 0,
    eDifferent = 1,
    ofkASCII = 2,
    ovSingleOutput_ExtensionFormat = 3,
}
public static class TOutputFormatConsts
{
    public const TOutputFormat First = TOutputFormat.eSingle;
    public const TOutputFormat Last = TOutputFormat.ovSingleOutput_ExtensionFormat;
}
public enum TZeroesMode
{
    eKeepLeadingAndTrailingZeroes = 0,
    eSuppressLeadingZeroes = 1,
    eSuppressTrailingZeroes = 2,
}
public static class TZeroesModeConsts
{
    public const TZeroesMode First = TZeroesMode.eKeepLeadingAndTrailingZeroes;
    public const TZeroesMode Last = TZeroesMode.eSuppressTrailingZeroes;
}
