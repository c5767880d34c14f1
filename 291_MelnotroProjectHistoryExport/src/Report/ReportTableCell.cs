using System.Collections.Generic;
using System.Drawing;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>
    /// A cell of a row, spanning its columns from the left one to the right one, its content kept
    /// inside its padding. A new cell joins its row.
    /// </summary>
    public abstract class ReportTableCell
    {
        protected ReportTableCell(ReportTableColumn leftColumn, ReportTableColumn rightColumn, ReportTableDataRow row, Margins padding)
        {
            LeftColumn = leftColumn;
            RightColumn = rightColumn;
            Row = row;
            Padding = padding ?? new Margins(0, 0, 0, 0);
            row.Cells.Add(this);
        }

        public ReportTableColumn LeftColumn { get; }

        public ReportTableColumn RightColumn { get; }

        public ReportTableDataRow Row { get; }

        public Margins Padding { get; }

        /// <summary>The cell on the page: its columns' span, its row's top and height.</summary>
        public RectangleF Bounds => new RectangleF(LeftColumn.Left, Row.Top, RightColumn.Left + RightColumn.Width - LeftColumn.Left, Row.Height);

        protected RectangleF ContentBounds
        {
            get
            {
                var bounds = Bounds;
                return new RectangleF(bounds.Left + Padding.Left, bounds.Top + Padding.Top,
                    bounds.Width - Padding.Horizontal, bounds.Height - Padding.Vertical);
            }
        }

        /// <summary>The width the content wants with its padding, none wider than the limit.</summary>
        public abstract float PreferredWidth(Graphics graphics, float maxWidth);

        /// <summary>The height the content takes in the cell's width, with its padding.</summary>
        public abstract float MeasureHeight(Graphics graphics);

        public abstract void Render(Graphics graphics);

        public virtual IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics)
        {
            yield break;
        }
    }
}
