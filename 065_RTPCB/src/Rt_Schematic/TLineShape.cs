namespace Rt_Schematic;

public enum TLineShape : int
{
    /// <summary>
    /// Zero, so a line end defaults to no shape.
    /// </summary>
    eLineShapeNone = 0,

    eLineShapeArrow = 1,

    eLineShapeSolidArrow = 2,

    eLineShapeTail = 3,

    eLineShapeSolidTail = 4,

    eLineShapeCircle = 5,

    eLineShapeSquare = 6,
    // Part 146's painter's line ends: a diagonal cross, no tail.
    eyShapeDiagonalCross = 7,
    eyShapeNoTail = 8
}

public static class TLineShapeConsts
{
    public const TLineShape First = TLineShape.eLineShapeNone;

    public const TLineShape Last = TLineShape.eyShapeNoTail;

}
