/*
 * Names three polygon kinds: signal layer 0, split plane 1 and coverlay outline 2, bracketed by
 * First and Last.
 */
namespace RT_PCB
{
    public enum TPolygonType : byte
    {
        eSignalLayerPolygon,
        eSplitPlanePolygon,
        eCoverlayOutlinePolygon,
    }

    public static class TPolygonTypeConsts
    {
        public const TPolygonType First = TPolygonType.eSignalLayerPolygon;
        public const TPolygonType Last = TPolygonType.eCoverlayOutlinePolygon;
    }
}
