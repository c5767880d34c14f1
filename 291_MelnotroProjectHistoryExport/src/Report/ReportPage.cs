/*
 * A page keeps its rows in order and renders them in that order. It also keeps a list of their
 * hyperlinks, which GatherHyperlinks rebuilds in full from the rows' current layout.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A page of the report: its number, size, rows, and the hyperlinks its rows hold.</summary>
    public class ReportPage
    {
        public ReportPage(int index, SizeF size, string graphicsDebugInfo)
        {
            // The index is zero-based and the page number one-based, e.g. index 0 is page 1.
            PageNumber = index + 1;
            Size = size;
            GraphicsDebugInfo = graphicsDebugInfo;
        }

        public int PageNumber { get; }

        public SizeF Size { get; }

        public string GraphicsDebugInfo { get; }

        public List<ReportTableRow> Rows { get; } = new List<ReportTableRow>();

        public LocatedHyperlinkList Hyperlinks { get; } = new LocatedHyperlinkList();

        public void GatherHyperlinks(Graphics graphics)
        {
            // Clearing first stops repeated calls from adding the same links twice.
            Hyperlinks.Clear();
            Hyperlinks.AddRange(Rows.SelectMany(row => row.Hyperlinks(graphics)));
        }

        public void Render(Graphics graphics) => Rows.ForEach(row => row.Render(graphics));
    }
}
