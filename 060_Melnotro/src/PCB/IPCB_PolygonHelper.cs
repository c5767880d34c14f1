using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a polygon given as an argument; segments are read as PolySegment.
    /// </summary>
    public static class IPCB_PolygonHelper
    {
        public static PolySegment GetState_Segments(IPCB_Polygon polygon, int index) => polygon.GetState_Segments(index);

        public static void SetState_PolyHatchStyle(IPCB_Polygon polygon, TPolyHatchStyle argValue) => polygon.SetState_PolyHatchStyle(argValue);

        public static void SetState_PourOver(IPCB_Polygon polygon, TPolygonPourOver argValue) => polygon.SetState_PourOver(argValue);
    }
}
