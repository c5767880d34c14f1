using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a polygon given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_PolygonHelper
    {
        public static void SetState_LineWidth(ISch_Polygon polygon, TSize argValue) => polygon.SetState_LineWidth(argValue);

        public static rt_basic.TLocation GetState_Vertex(ISch_Polygon polygon, int argI) => polygon.GetState_Vertex(argI);

        public static TSize GetState_LineWidth(ISch_Polygon polygon) => polygon.GetState_LineWidth();
    }
}
