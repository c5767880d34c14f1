// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): what a polygon
// is in a clip, which operation runs, the fill rule of version 6's Execute, and the offsetter's joins
// and ends.
namespace ClipperLib
{
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    public enum PolyType
    {
        ptSubject,
        ptClip
    }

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
    }

    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    }
}
