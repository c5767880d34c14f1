/*
 * Declares two byte-backed enums, one for guide kinds and one for horizontal or vertical guide
 * lines, each paired with a static class whose First and Last constants bound the enum's declared
 * range.
 */
namespace GridsNGuidesDefs;

// Enum: TGuideType
public enum TGuideType : byte
{
    eGuideType_None,
    eGuideType_CursorReference,
    eGuideType_Grid,
    eGuideType_PrimitiveReference,
    eGuideType_PrimitiveIntersection,
    eGuideType_StaticGuide
};

public static class TGuideTypeConsts
{
    public const TGuideType First = TGuideType.eGuideType_None;
    /// <summary>
    /// Last must be kept on the final member; a value added after eGuideType_StaticGuide would fall
    /// outside the First–Last range.
    /// </summary>
    public const TGuideType Last = TGuideType.eGuideType_StaticGuide;
}

// Enum: TPlacementGuideLineType
public enum TPlacementGuideLineType : byte
{
    pgltHorizontal,
    pgltVertical
}

public static class TPlacementGuideLineTypeConsts
{
    public const TPlacementGuideLineType First = TPlacementGuideLineType.pgltHorizontal;
    public const TPlacementGuideLineType Last = TPlacementGuideLineType.pgltVertical;
}
