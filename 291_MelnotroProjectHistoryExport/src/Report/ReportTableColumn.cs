using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>
    /// A column of the report's table: its place and width on the page, and the sample cells whose
    /// preferred widths size it.
    /// </summary>
    public class ReportTableColumn
    {
        public float Left { get; set; }

        public float Width { get; set; }

        public List<ReportTableCell> CellsForAutosize { get; } = new List<ReportTableCell>();

        /// <summary>The widest preferred width of the sample cells, none wider than the limit.</summary>
        public float CalculateWidth(Graphics graphics, float maxWidth = float.MaxValue) =>
            CellsForAutosize.Count == 0 ? 0 : CellsForAutosize.Max(cell => cell.PreferredWidth(graphics, maxWidth));

        public void Clear()
        {
            Left = 0;
            Width = 0;
            CellsForAutosize.Clear();
        }
    }
}
