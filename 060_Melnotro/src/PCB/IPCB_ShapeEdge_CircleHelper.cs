using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a circle or arc edge given as an argument.
    /// </summary>
    public static class IPCB_ShapeEdge_CircleHelper
    {
        public static CoordPoint GetState_Center(IPCB_ShapeEdge_Circle edge) => edge.GetState_Center();
    }
}
