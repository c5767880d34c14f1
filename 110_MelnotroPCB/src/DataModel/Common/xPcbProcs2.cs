/*
 * Snaps an X or Y coordinate to the board's snap grid, rounding up or down. The four public
 * methods differ only in axis and direction, and all pass the board's origin and grid size to
 * OnGrid.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// A coordinate relative to the board origin moved onto the board's snap grid, up or down.
    /// </summary>
    internal static class xPcbProcs2
    {
        private static int OnGrid(int aCoord, int aOrigin, double aGrid, bool aUp)
        {
            // The result is relative to the origin. With coordinate 1070, origin 20 and grid 100,
            // relative is 1050 and steps is 10.5, so up gives 1100 and down gives 1000.
            var relative = aCoord - aOrigin;
            // A grid of zero or less returns the offset from the origin unsnapped.
            if (aGrid <= 0)
                return relative;
            var steps = relative / aGrid;
            return (int)Math.Round((aUp ? Math.Ceiling(steps) : Math.Floor(steps)) * aGrid);
        }

        public static int OnGridUpX(Board aBoard, int aX) => OnGrid(aX, aBoard.OriginX, aBoard.SnapGridSizeX, true);

        public static int OnGridDownX(Board aBoard, int aX) => OnGrid(aX, aBoard.OriginX, aBoard.SnapGridSizeX, false);

        public static int OnGridUpY(Board aBoard, int aY) => OnGrid(aY, aBoard.OriginY, aBoard.SnapGridSizeY, true);

        public static int OnGridDownY(Board aBoard, int aY) => OnGrid(aY, aBoard.OriginY, aBoard.SnapGridSizeY, false);
    }
}
