using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a shape edge given as an argument; points are read as CoordPoint.
    /// </summary>
    public static class IPCB_ShapeEdgeHelper
    {
        public static CoordPoint GetState_StartPt(IPCB_ShapeEdge edge) => edge.GetState_StartPt();

        public static CoordPoint GetState_EndPt(IPCB_ShapeEdge edge) => edge.GetState_EndPt();

        public static TPCB_ShapeEdgeType GetState_EdgeType(IPCB_ShapeEdge edge) => edge.GetState_EdgeType();
    }
}
