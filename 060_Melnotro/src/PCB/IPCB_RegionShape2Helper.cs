using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a region's edge shape given as an argument.
    /// </summary>
    public static class IPCB_RegionShape2Helper
    {
        public static IPCB_ShapeEdge GetState_Edge(IPCB_RegionShape2 shape, int index) => shape.GetState_Edge(index);

        public static IPCB_ShapeEdge Add(IPCB_RegionShape2 shape, TPCB_ShapeEdgeType type) => shape.Add(type);
    }
}
