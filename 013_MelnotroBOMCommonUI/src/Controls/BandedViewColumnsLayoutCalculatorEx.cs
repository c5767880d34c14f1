/*
 * Extends the banded grid layout calculator so that after a column is resized with width
 * correction, every later column in the same band row is reset to its header width. The band row
 * and its column list are reached through reflection on a non-public BandRow property and a public
 * Columns property.
 */
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.BOM.Common.UI.Controls
{
    public class BandedViewColumnsLayoutCalculatorEx : BandedViewColumnsLayoutCalculator
    {
        private static PropertyInfo BandRowInfo { get; } = typeof(BaseColumn).GetProperty("BandRow", BindingFlags.NonPublic | BindingFlags.Instance);

        protected List<ColumnBase> GetBandRowColumns(BaseColumn column)
        {
            var row = BandRowInfo.GetValue(column);

            return row?.GetType().GetProperty("Columns").GetValue(row) as List<ColumnBase>;
        }

        protected void SetColumnActualWidth(BaseColumn column, double newWidth)
        {
            column.Width = (GridColumnWidth)newWidth;
        }

        public BandedViewColumnsLayoutCalculatorEx(GridViewInfo viewInfo) : base(viewInfo) {}

        protected override void ApplyResizeCore(BaseColumn resizeColumn, double newWidth, double maxWidth, double indentWidth, bool correctWidths, bool autoBestFit = false)
        {
            base.ApplyResizeCore(resizeColumn, newWidth, maxWidth, indentWidth, correctWidths, autoBestFit);

            if (!correctWidths)
                return;

            var bandRowColumns = GetBandRowColumns(resizeColumn);
            if (bandRowColumns == null)
                return;

            // Only columns after the resized one by VisibleIndex change. For example, resizing
            // index 1 of columns 0 to 3 resets columns 2 and 3.
            foreach (var column in bandRowColumns)
                if (column.VisibleIndex > resizeColumn.VisibleIndex)
                    SetColumnActualWidth(column, GetColumnHeaderWidth(column));
        }
    }
}
