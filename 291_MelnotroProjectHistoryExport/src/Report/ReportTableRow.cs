using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>
    /// A row of the report's table: where it starts on its page, how high it is (once calculated)
    /// and, for rows made of rows, those sub-rows, which move with it.
    /// </summary>
    public abstract class ReportTableRow
    {
        private float top;

        public float Top
        {
            get => top;
            set
            {
                top = value;
                PlaceSubRows();
            }
        }

        public float Height { get; protected set; }

        public float Bottom => Top + Height;

        public virtual List<ReportTableRow> SubRows => null;

        public abstract void CalculateAndApplyHeight(Graphics graphics);

        public virtual void Render(Graphics graphics) => SubRows?.ForEach(row => row.Render(graphics));

        public virtual IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics) =>
            SubRows?.SelectMany(row => row.Hyperlinks(graphics)) ?? Enumerable.Empty<LocatedHyperlink>();

        protected virtual void PlaceSubRows()
        {
        }
    }

    /// <summary>A row of cells side by side, as high as its highest cell.</summary>
    public class ReportTableDataRow : ReportTableRow
    {
        public List<ReportTableCell> Cells { get; } = new List<ReportTableCell>();

        public override void CalculateAndApplyHeight(Graphics graphics) =>
            Height = Cells.Count == 0 ? 0 : Cells.Max(cell => cell.MeasureHeight(graphics));

        public override void Render(Graphics graphics) => Cells.ForEach(cell => cell.Render(graphics));

        public override IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics) => Cells.SelectMany(cell => cell.Hyperlinks(graphics));
    }

    /// <summary>Rows one under another; as high as all of them.</summary>
    public class ReportTableMultiRow : ReportTableRow
    {
        private readonly List<ReportTableRow> rows = new List<ReportTableRow>();

        public override List<ReportTableRow> SubRows => rows;

        public void Add(ReportTableRow row)
        {
            if (row != null)
                rows.Add(row);
        }

        public override void CalculateAndApplyHeight(Graphics graphics)
        {
            rows.ForEach(row => row.CalculateAndApplyHeight(graphics));
            Height = rows.Sum(row => row.Height);
            PlaceSubRows();
        }

        protected override void PlaceSubRows()
        {
            float y = Top;
            foreach (var row in rows)
            {
                row.Top = y;
                y += row.Height;
            }
        }
    }

    /// <summary>
    /// Rows side by side (an event's avatar, its information and its details), starting at the same
    /// top; as high as the highest. One too high for the rest of a page is cut into clip rows.
    /// </summary>
    public class ReportTableParallelRows : ReportTableRow
    {
        private readonly List<ReportTableRow> rows = new List<ReportTableRow>();

        public override List<ReportTableRow> SubRows => rows;

        public void Add(ReportTableRow row)
        {
            if (row != null)
                rows.Add(row);
        }

        public override void CalculateAndApplyHeight(Graphics graphics)
        {
            rows.ForEach(row => row.CalculateAndApplyHeight(graphics));
            Height = rows.Count == 0 ? 0 : rows.Max(row => row.Height);
            PlaceSubRows();
        }

        protected override void PlaceSubRows() => rows.ForEach(row => row.Top = Top);

        /// <summary>
        /// The row as it goes onto pages from the given top: itself when it fits; else a piece that
        /// fills the rest of this page, then pieces as high as a page below its header.
        /// </summary>
        public List<ReportTableRow> SplitToClipRows(float top, RectangleF pageRect, Graphics graphics, float pageHeaderSize)
        {
            if (top + Height <= pageRect.Bottom)
                return new List<ReportTableRow> { this };
            var pieces = new List<ReportTableRow>();
            float offset = 0;
            float first = pageRect.Bottom - top;
            if (first >= 1)
            {
                pieces.Add(new ReportTableClipRow(this, offset, first));
                offset += first;
            }
            float pageSpace = pageRect.Height - pageHeaderSize;
            while (offset < Height)
            {
                float height = System.Math.Min(pageSpace, Height - offset);
                pieces.Add(new ReportTableClipRow(this, offset, height));
                offset += height;
            }
            return pieces;
        }
    }

    /// <summary>A window onto part of a taller row: what lies between its offset and offset + height.</summary>
    public class ReportTableClipRow : ReportTableRow
    {
        private readonly ReportTableRow source;
        private readonly float offset;

        public ReportTableClipRow(ReportTableRow source, float offset, float height)
        {
            this.source = source;
            this.offset = offset;
            Height = height;
        }

        public override void CalculateAndApplyHeight(Graphics graphics)
        {
        }

        public override void Render(Graphics graphics)
        {
            source.Top = Top - offset;
            var state = graphics.Save();
            graphics.SetClip(new RectangleF(-100000, Top, 200000, Height));
            source.Render(graphics);
            graphics.Restore(state);
        }

        public override IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics)
        {
            source.Top = Top - offset;
            return source.Hyperlinks(graphics).Where(link => link.Region.Top >= Top && link.Region.Bottom <= Bottom).ToList();
        }
    }

    /// <summary>Empty space of a given height.</summary>
    public class ReportTableEmptyRow : ReportTableRow
    {
        public ReportTableEmptyRow(float height)
        {
            Height = height;
        }

        public override void CalculateAndApplyHeight(Graphics graphics)
        {
        }

        public override void Render(Graphics graphics)
        {
        }
    }

    /// <summary>A horizontal line across the columns from the first to the last.</summary>
    public class ReportTableLineRow : ReportTableRow
    {
        private readonly ReportTableColumn first;
        private readonly ReportTableColumn last;
        private readonly ShapeDrawSettings settings;

        public ReportTableLineRow(ReportTableColumn first, ReportTableColumn last, ShapeDrawSettings settings)
        {
            this.first = first;
            this.last = last;
            this.settings = settings;
        }

        public override void CalculateAndApplyHeight(Graphics graphics) => Height = settings.Pen.Width;

        public override void Render(Graphics graphics) =>
            graphics.DrawLine(settings.Pen, first.Left, Top + Height / 2, last.Left + last.Width, Top + Height / 2);
    }
}
