using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a spline edge given as an argument.
    /// </summary>
    public static class IPCB_ShapeEdge_BSplineHelper
    {
        public static CoordPoint GetState_CPoint(IPCB_ShapeEdge_BSpline edge, int index) => edge.GetState_CPoint(index);
    }
}
