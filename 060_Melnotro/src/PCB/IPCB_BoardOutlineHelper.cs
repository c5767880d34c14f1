using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board outline given as an argument: the split and bending lines drawn on it.
    /// </summary>
    public static class IPCB_BoardOutlineHelper
    {
        public static IPCB_SplitBoardRegionLine CreateSplitLine(IPCB_BoardOutline outline, CoordPoint fromPoint, CoordPoint toPoint) => outline.CreateSplitLine(fromPoint, toPoint);

        public static IPCB_BendingLine CreateBendingLine(IPCB_BoardOutline outline, CoordPoint fromPoint, CoordPoint toPoint, int foldIndex, int radius, double angle)
            => outline.CreateBendingLine(fromPoint, toPoint, foldIndex, radius, angle);
    }
}
