/*
 * A text cell spans one or more columns and measures its multipart text in the width left after
 * padding. It renders the text and reports its hyperlinks within the content bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.ProjectHistory.Export.MultipartText;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A cell holding a text of parts, wrapped to the cell's width.</summary>
    public class ReportTableTextCell : ReportTableCell
    {
        public ReportTableTextCell(MultiText text, ReportTableColumn column, ReportTableDataRow row, Margins padding)
            : this(text, column, column, row, padding)
        {
        }

        /// <summary>
        /// The left and right columns give the cell's span, and the four-argument constructor
        /// passes one column for both.
        /// </summary>
        public ReportTableTextCell(MultiText text, ReportTableColumn leftColumn, ReportTableColumn rightColumn, ReportTableDataRow row, Margins padding)
            : base(leftColumn, rightColumn, row, padding)
        {
            Text = text ?? new MultiText();
        }

        public MultiText Text { get; }

        public override float PreferredWidth(Graphics graphics, float maxWidth) =>
            Math.Min(Text.Measure(graphics, Math.Max(0, maxWidth - Padding.Horizontal)).Width + Padding.Horizontal, maxWidth);

        public override float MeasureHeight(Graphics graphics) =>
            Text.Measure(graphics, Math.Max(0, Bounds.Width - Padding.Horizontal)).Height + Padding.Vertical;

        public override void Render(Graphics graphics) => Text.Render(graphics, ContentBounds);

        public override IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics) => Text.Hyperlinks(graphics, ContentBounds);
    }
}
