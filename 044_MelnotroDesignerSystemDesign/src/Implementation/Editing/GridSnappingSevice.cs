/*
 * Snaps points to a grid anchored at the page's top-left margin and reports whether the options
 * allow snapping. The static method holds the logic, and the instance method delegates to it.
 */
using System;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Point = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    using Math = System.Math;
    [Export(typeof(IGridSnappingSevice))]
    internal class GridSnappingSevice : IGridSnappingSevice
    {
        /// <summary>
        /// Each offset from the margin is rounded to the nearest multiple of gridSize. With margin
        /// 10, grid 5 and X 23, 13/5 = 2.6 rounds to 3, giving 25. Math.Round rounds halves to
        /// even, so X 22.5 gives 20. A non-positive grid or a missing margin returns the point
        /// unchanged.
        /// </summary>
        public static Point GetLocationOnGrid(Point point, double gridSize, PageProperties sheetProperties)
        {
            if (gridSize <= 0 || sheetProperties == null || sheetProperties.Margin == null)
            {
                return point;
            }

            return new Point(
                ((int)Math.Round((point.X - sheetProperties.Margin.Left) / gridSize, 0)) * gridSize + (sheetProperties.Margin.Left),
                ((int)Math.Round((point.Y - sheetProperties.Margin.Top) / gridSize, 0)) * gridSize + (sheetProperties.Margin.Top));
        }

        public Point GetPointOnGrid(Point point, double gridSize, PageProperties sheetProperties)
        {
            return GetLocationOnGrid(point, gridSize, sheetProperties);
        }

        /// <summary>
        /// Snapping needs a visible grid, a positive grid size, and both snap flags set.
        /// </summary>
        public bool SnappingToGridEnabled(DrawingDocumentOptions options)
        {
            return options.GridVisible
                && options.GridSize > 0
                && options.SnapToGrid
                && options.SnapEnabled;
        }
    }
}
