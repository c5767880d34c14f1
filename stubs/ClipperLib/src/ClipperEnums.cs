// Stand-in for the Clipper library's ClipperLib (see the README's stand-ins table): what a polygon
// is in a clip, and which operation runs.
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
}
