/*
 * Option enums for polygon clipping and offsetting: which boolean operation to run, the fill rule,
 * whether a path is subject or clip, and the offset join and end styles.
 */
namespace ClipperLib
{
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    internal enum Direction
    {
        dRightToLeft,
        dLeftToRight
    }

    internal enum EdgeSide
    {
        esLeft,
        esRight
    }

    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    }

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    }

    /// <summary>
    /// A fill rule decides which regions count as inside when paths overlap or cross themselves.
    /// </summary>
    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }

    public enum PolyType
    {
        ptSubject,
        ptClip
    }
}
