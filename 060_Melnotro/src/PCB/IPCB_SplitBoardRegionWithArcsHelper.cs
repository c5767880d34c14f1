using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a split line with arcs given as an argument.
    /// </summary>
    public static class IPCB_SplitBoardRegionWithArcsHelper
    {
        public static IPCB_ShapeEdge GetProperty_Edge(IPCB_SplitBoardRegionWithArcs splitLine, int index) => splitLine.GetProperty_Edge(index);
    }
}
