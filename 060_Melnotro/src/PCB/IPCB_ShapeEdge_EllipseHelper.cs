using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on an ellipse edge given as an argument.
    /// </summary>
    public static class IPCB_ShapeEdge_EllipseHelper
    {
        public static CoordPoint GetState_Center(IPCB_ShapeEdge_Ellipse edge) => edge.GetState_Center();

        public static CoordPoint GetState_MajorPt(IPCB_ShapeEdge_Ellipse edge) => edge.GetState_MajorPt();

        public static CoordPoint GetState_MinorPt(IPCB_ShapeEdge_Ellipse edge) => edge.GetState_MinorPt();
    }
}
