/*
 * Prints an expression measurement table by building a detached copy of an on-screen table,
 * splitting it into pages and trimming the copy to one page. The copy gets the source view model's
 * data and is switched to chart mode and, optionally, to monochrome colours. Measuring lays the
 * copy out at unbounded size, derives an average column width and row height from its desired
 * size, and pages columns across and row groups down. The page total is column pages times row
 * pages. Preparing then deletes each run column and measurement row outside the chosen window, so
 * only that page renders.
 */
using Melnotro.SimData.DocumentViews.Model;
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Views.Controls;
using DevExpress.Mvvm.Native;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.SimData.DocumentViews.Printing
{
    public class PrintExpressionMeasurementTable : PrintTableBase
    {
        /// <summary>
        /// The on-screen table, read only for its view model data when a print copy is made.
        /// </summary>
        private readonly ExpressionMeasurementTable sourceTable;

        public PrintExpressionMeasurementTable(ExpressionMeasurementTable sourceTable)
        {
            this.sourceTable = sourceTable;
        }

        protected override Visual CreateTableForPrinting(bool argMonochromeMode)
        {
            // A fresh control and view model are built on each call, so the row and column
            // removals done when preparing a page touch only this copy and not the screen table.
            ExpressionMeasurementTable table = new ExpressionMeasurementTable();
            table.DataContext = new ExpressionMeasurementTableViewModel();
            sourceTable.ViewModel.CopyData(table.ViewModel);

            table.ViewModel.InChartMode = true;

            if (argMonochromeMode)
            {
                table.Background = Brushes.White;
                table.Foreground = Brushes.Black;

                table.ViewModel.InMonochromePrintMode = true;
                // Each measurement row carries its own monochrome flag, so the flag is set row by
                // row as well as on the table view model.
                table.ViewModel.ExpressionMeasurements.ForEach(x => x.InMonochromePrintMode = true);
            }
            else
            {
                table.Background = new SolidColorBrush(Melnotro.Controls.Wpf.Resources.DynamicResource.PanelBackgroundColor);
                table.Foreground = new SolidColorBrush(Melnotro.Controls.Wpf.Resources.DynamicResource.TextColor);
            }

            return table;
        }

        protected override void MeasureTable(Visual control, int argPageWidth, int argPageHeight, int argDpiX, int argDpiY, int argPageNum,
            out int firstVisibleRow, out int visibleRows, out int firstVisibleColumn, out int visibleColumns, out int totalPages)
        {
            // Printer device units are converted to WPF units of 1/96 inch; e.g. 2400 units at 300
            // dpi give 2400 / (300 / 96) = 768 px.
            double pageWidthInPx = (double)argPageWidth / ((double)argDpiX / 96.0);
            double pageHeightInPx = (double)argPageHeight / ((double)argDpiY / 96.0);

            var table = control as ExpressionMeasurementTable;

            // Measuring with infinite space makes DesiredSize report the full width and height of
            // all rows and columns, which the averages below are derived from.
            table.Arrange(new Rect());
            table.UpdateLayout();
            table.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
           
            var tableWidth = table.DesiredSize.Width;
            var tableHeight = table.DesiredSize.Height;

            // Run columns are averaged: the name column's width is taken off the full width and
            // the rest is divided by the run count; e.g. 1000 px wide with a 200 px name column
            // and 8 runs gives 100 px per run.
            var colCount = table.ViewModel.ExpressionMeasurementRunInfo.Count;
            var colMinWidth = table.HeaderNameColumn.ActualWidth;
            var deltaWidth = tableWidth - colMinWidth;
            var colWidth = deltaWidth / colCount;

            firstVisibleColumn = 0;
            visibleColumns = colCount;
            int colPageCount = 1;
            // Columns are split only when the table is wider than a page; the name column's width
            // is reserved on each column page, so e.g. (768 - 200) / 100 floors to 5 runs per
            // page.
            if (tableWidth > pageWidthInPx)
            {
                var pageDeltaWidth = pageWidthInPx - colMinWidth;
                visibleColumns = (int)Math.Floor(pageDeltaWidth / colWidth);
                // Column pages are the run columns over the columns one page can hold, rounded up;
                // e.g. 10 over 4 gives 3.
                colPageCount = (int)Math.Ceiling((double)colCount / visibleColumns);
                // Page numbers cycle through column pages first: with 3 column pages, page 4 shows
                // column page 4 % 3 = 1, starting at run 1 * visibleColumns.
                firstVisibleColumn = ((argPageNum % colPageCount) * visibleColumns);
            }

            totalPages = colPageCount;

            var rowCount = table.ViewModel.ExpressionMeasurements.Count;
            // Each distinct group adds one header row, so the body height is spread over the
            // measurement rows plus the group rows.
            var groupRowCount = table.ViewModel.ExpressionMeasurements.GroupBy(x => x.Group).Count();
            var headerHeight = table.Header.ActualHeight;
            var rowHeight = (tableHeight - headerHeight) / (rowCount + groupRowCount);
            // groupHeight is the running height of the current row page; it starts at the header
            // height because each page repeats the header.
            var groupHeight = headerHeight;

            string lastGroup = string.Empty;
            int firstGroupRow = 0;
            int groupIndex = 0;

            firstVisibleRow = 0;
            visibleRows = rowCount;
            int rowPageCount = 1;
            if (tableHeight > pageHeightInPx)
            {
                // Walks the rows adding up height, with one extra row whenever the group changes;
                // when the total passes the page height, a new row page starts at the current row
                // and the height and group tracking reset so the next page repeats both headers.
                for (int rowIndex = 0; rowIndex < table.ViewModel.ExpressionMeasurements.Count; ++rowIndex)
                {
                    var param = table.ViewModel.ExpressionMeasurements[rowIndex];

                    if (param.Group != lastGroup )
                    {
                        lastGroup = param.Group;
                        groupHeight += rowHeight;
                    }
                    groupHeight += rowHeight;
                    if (groupHeight > pageHeightInPx)
                    {
                        ++rowPageCount;
                        // argPageNum / colPageCount picks the row page for this page number; e.g.
                        // with 3 column pages, page 4 belongs to row page 1, whose rows run from
                        // firstGroupRow up to, but not including, the row that overflowed.
                        if (groupIndex == argPageNum / colPageCount)
                        {
                            firstVisibleRow = firstGroupRow;
                            visibleRows = rowIndex - firstVisibleRow;
                        }
                        groupHeight = headerHeight;
                        lastGroup = string.Empty;
                        ++groupIndex;
                        firstGroupRow = rowIndex;
                    }
               }

                // When no closed page matched, the window starts at the last page break and runs
                // to the end of the list.
                if (visibleRows == rowCount)
                {
                    firstVisibleRow = firstGroupRow;
                    visibleRows = rowCount - firstGroupRow + 1;
                }
            }

            // Each column page is printed for each row page, so the counts multiply.
            totalPages *= rowPageCount;
        }

        protected override void PrepareTableForPrinting(Visual argControl, int argFirstVisibleRow, int argVisibleRows, int argFirstVisibleColumn, int argVisibleColumns)
        {
            var printTable = argControl as ExpressionMeasurementTable;

            // Removals run inside both collections' suppress-change-events blocks; UpdateLayout
            // runs after the blocks close, so the trimmed table is laid out before it renders.
            using (printTable.ViewModel.ExpressionMeasurementRunInfo.DeclareSuppressChangeEventsBlock())
            using (printTable.ViewModel.ExpressionMeasurements.DeclareSuppressChangeEventsBlock())
            {
                int colLastIndex = argFirstVisibleColumn + argVisibleColumns - 1;
                // Columns are removed from the highest index down so lower indexes stay valid, and
                // each removed run is also removed from every row's Values, keeping each row's
                // values aligned with the runs by index.
                for (int colIndex = printTable.ViewModel.ExpressionMeasurementRunInfo.Count - 1; colIndex >= 0; colIndex--)
                {
                    if (argFirstVisibleColumn > colIndex ||
                        colIndex > colLastIndex)
                    {
                        printTable.ViewModel.ExpressionMeasurementRunInfo.RemoveAt(colIndex);
                        foreach (ExpressionMeasurement row in printTable.ViewModel.ExpressionMeasurements)
                        {
                            row.Values.RemoveAt(colIndex);
                        }
                    }
                }

                int rowLastIndex = argFirstVisibleRow + argVisibleRows - 1;
                // Rows are trimmed the same way, backwards, keeping only the window that starts at
                // argFirstVisibleRow.
                for (int rowIndex = printTable.ViewModel.ExpressionMeasurements.Count - 1; rowIndex >= 0; rowIndex--)
                {
                    if (argFirstVisibleRow > rowIndex ||
                        rowIndex > rowLastIndex)
                    {
                        printTable.ViewModel.ExpressionMeasurements.RemoveAt(rowIndex);
                    }
                }
            }
            printTable.UpdateLayout();
        }
    }
}
