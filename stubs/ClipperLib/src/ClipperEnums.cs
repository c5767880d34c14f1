// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): what a polygon
// is in a clip, which operation runs, and the fill rule of version 6's Execute.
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
}
