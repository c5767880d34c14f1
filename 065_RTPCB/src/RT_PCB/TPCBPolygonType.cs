/*
 * Three byte-sized polygon kinds: signal layer (0), coverlay outline (1) and split plane (2),
 * bounded by First and Last.
 */
namespace RT_PCB
{
    public enum TPCBPolygonType : byte
    {
        ptSignalLayerPolygon,
        ptCoverlayOutlinePolygon,
        ptSplitPlane
    }
    public static class TPCBPolygonTypeConsts
    {
        public const TPCBPolygonType First = TPCBPolygonType.ptSignalLayerPolygon;
        public const TPCBPolygonType Last = TPCBPolygonType.ptSplitPlane;
    }
}
