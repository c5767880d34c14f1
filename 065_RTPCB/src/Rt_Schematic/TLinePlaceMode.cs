namespace Rt_Schematic;

public enum TLinePlaceMode : int
{
    /// <summary>
    /// Zero, so placement defaults to any angle; eAutoWire is Last at 7.
    /// </summary>
    eLineAnyAngle = 0,

    eLine90Start = 1,

    eLine90End = 2,

    eLine45Start = 3,

    eLine45End = 4,

    eLineArcStart = 5,

    eLineArcEnd = 6,

    eAutoWire = 7,
    eObliqueAndAngularLines = 8,
    e90DegAndObliqueLines = 9,
    eFollowTheMousePathOnly = 10,
    eFreeFormDrag = 11,
    eObliqueAndAngularLines_only_used_for_pin_and_line_drags = 12,
    LINEPLACE_FIXED_X = 13,
    LINEPLACE_FIXED_Y = 14,
    LINEPLACE_NO_CONSTRAINTS = 15,
    LINEPLACE_DIAGONAL_XY = 16,
    LINEPLACE_DIAGONAL_YX = 17,
    TLinePlaceMode_Draw = 18

}

public static class TLinePlaceModeConsts
{
    public const TLinePlaceMode First = TLinePlaceMode.eLineAnyAngle;

    public const TLinePlaceMode Last = TLinePlaceMode.TLinePlaceMode_Draw;

}
