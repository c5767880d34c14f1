using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a polygon given as an argument; segments are read as PolySegment.
    /// </summary>
    public static class IPCB_PolygonHelper
    {
        public static PolySegment GetState_Segments(IPCB_Polygon polygon, int index) => polygon.GetState_Segments(index);
    }
}
