using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a parabola edge given as an argument.
    /// </summary>
    public static class IPCB_ShapeEdge_ParabolaHelper
    {
        public static CoordPoint GetState_Vertex(IPCB_ShapeEdge_Parabola edge) => edge.GetState_Vertex();

        public static CoordPoint GetState_Focus(IPCB_ShapeEdge_Parabola edge) => edge.GetState_Focus();
    }
}
