/*
 * Declares option enums for polygon clipping: the boolean operation, whether an input is subject
 * or clip, the fill rule, offset join and end styles, and two internal enums for direction and
 * edge side.
 */
using System.Runtime.CompilerServices;

namespace ClipperLib
{
    internal enum Direction
    {
        dRightToLeft,
        dLeftToRight
    };

    internal enum EdgeSide
    {
        esLeft,
        esRight
    };

    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    };

    public enum PolyType
    {
        ptSubject,
        ptClip
    };

    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    };

    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    };
}
