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
    TLinePlaceMode_Draw = 18,

    // Another version's names (part 137's wire, polygon and drag commands), read as the mode of the
    // same meaning: the wire point's bends, the auto wire, a straight polygon's bend (vertical first
    // breaks as the 90 start does), the drag's line modes (horizontal keeps x's line, vertical y's).
    Line90StartFirst = eLine90Start,
    Line90EndFirst = eLine90End,
    Line45StartFirst = eLine45Start,
    Line45EndFirst = eLine45End,
    AutoPlacementMode = eAutoWire,
    eLPM_Auto = eAutoWire,
    ePlaceMode_90DegreeVertFirst = eLine90Start,
    ePlaceMode_90DegreesHorzFirst = eLine90End,
    ePlaceLineAny = LINEPLACE_NO_CONSTRAINTS,
    ePlaceLineHorizontal = LINEPLACE_FIXED_X,
    ePlaceLineVertical = LINEPLACE_FIXED_Y,
    ePlaceLineClockWise = LINEPLACE_DIAGONAL_XY,
    ePlaceLineCounterClockWise = LINEPLACE_DIAGONAL_YX,
    // Part 146's wire painter: 45/90 degree wires starting with a 45 or 90 degree segment, manual rectilinear.
    eLinePlaceMode_45Wire_StartWith45Segment = 19,
    eLinePlaceMode_45Wire_StartWith90Segment = 20,
    eLinePlaceMode_90Wire_StartWith45Segment = 21,
    eLinePlaceMode_90Wire_StartWith90Segment = 22,
    eLinePlaceMode_ManuallyRectilinear = 23
}

public static class TLinePlaceModeConsts
{
    public const TLinePlaceMode First = TLinePlaceMode.eLineAnyAngle;

    public const TLinePlaceMode Last = TLinePlaceMode.eLinePlaceMode_ManuallyRectilinear;

}
