/*
 * Pairs a replaceable MSAGL Point with fixed grid row and column indices; the debugger shows it as
 * the point followed by [row,column].
 */
using Microsoft.Msagl.Core.Geometry;

namespace ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure
{
    [System.Diagnostics.DebuggerDisplay("{Point} [{GridRowIndex},{GridColumnIndex}]")]
    public class GridPoint
    {
        public Point Point { get; set; }
        public int GridRowIndex { get; }
        public int GridColumnIndex { get; }

        public GridPoint(Point point, int gridRowIndex, int gridColumnIndex)
        {
            Point = point;
            GridRowIndex = gridRowIndex;
            GridColumnIndex = gridColumnIndex;
        }
    }
}
