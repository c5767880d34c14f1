/*
 * Prints a sensitivity table by making a detached copy of an on-screen table, paging it by rows
 * only and trimming the copy to one page of rows. The copy receives the source view model's data,
 * the optional monochrome flag and the source grid's sorted columns, so rows are cut in the order
 * shown on screen. Measuring lays the copy out at page width and derives an average row height.
 * Preparing removes the parameters whose displayed position falls outside the page.
 */
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Views.Controls;
using System.Collections;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.SimData.DocumentViews.Printing
{
    public class PrintSensitivityTable : PrintTableBase
    {
        private readonly SensitivityTable sourceTable;

        public PrintSensitivityTable(SensitivityTable sourceTable)
        {
            this.sourceTable = sourceTable;
        }

        protected override Visual CreateTableForPrinting(bool argMonochromeMode)
        {
            SensitivityTable table = new SensitivityTable();
            table.DataContext = new SensitivityTableViewModel();
            sourceTable.ViewModel.CopyData(table.ViewModel);

            if (argMonochromeMode)
            {
                table.ViewModel.InMonochromePrintMode = true;
            }

            // The copy's grid is cleared, then sorted by each sorted source column with its order
            // and index, which keeps the priority of a multi-column sort.
            table.Grid.ClearSorting();
            foreach (var column in sourceTable.Grid.Columns)
            {
                if (column.IsSorted)
                {
                    table.Grid.SortBy(column, column.SortOrder, column.SortIndex);
                }
            }

            return table;
        }

        protected override void MeasureTable(Visual argControl, int argPageWidth, int argPageHeight, int argDpiX, int argDpiY, int argPageNum,
            out int firstVisibleRow, out int visibleRows, out int firstVisibleColumn, out int visibleColumns, out int totalPages)
        {
            double pageWidthInPx = (double)argPageWidth / ((double)argDpiX / 96.0);
            double pageHeightInPx = (double)argPageHeight / ((double)argDpiY / 96.0);

            var table = argControl as SensitivityTable;

            // A layout height of ten pages lets the grid grow past one page, so DesiredSize covers
            // more rows than a single page holds.
            Size availableSize = new Size(pageWidthInPx, pageHeightInPx * 10);
            table.Arrange(new Rect(availableSize));
            table.UpdateLayout();
            table.Measure(availableSize);

            var tableHeight = table.DesiredSize.Height;

            var rowCount = table.ViewModel.Parameters.Count;
            // Twice the header panel minimum height is reserved, and the rest is divided by the
            // parameter count; e.g. a height of 1200 px with 2 × 30 px reserved and 57 rows gives
            // 20 px per row.
            var rowMinHeight = table.TableView.HeaderPanelMinHeight + table.TableView.HeaderPanelMinHeight;
            var deltaHeight = tableHeight - rowMinHeight;
            var rowHeight = deltaHeight / rowCount;

            firstVisibleRow = 0;
            visibleRows = rowCount;
            totalPages = 1;
            if (tableHeight > pageHeightInPx)
            {
                var pageDeltaHeight = (pageHeightInPx - rowMinHeight);
                // e.g. (768 - 60) / 20 floors to 35 rows per page, so 57 rows need 2 pages and
                // page 1 starts at row 35.
                visibleRows = (int)System.Math.Floor(pageDeltaHeight / rowHeight);
                totalPages = (int)System.Math.Ceiling((double)rowCount / visibleRows);
                firstVisibleRow = (argPageNum * visibleRows);
            }

            firstVisibleColumn = 0;
            // Paging runs by rows only; PrepareTableForPrinting does not read these column values.
            visibleColumns = 5;
        }

        protected override void PrepareTableForPrinting(Visual argControl, int argFirstVisibleRow, int argVisibleRows, int argFirstVisibleColumn, int argVisibleColumns)
        {
            var printTable = argControl as SensitivityTable;

            using (printTable.ViewModel.Parameters.DeclareSuppressChangeEventsBlock())
            {
                int rowLastIndex = argFirstVisibleRow + argVisibleRows - 1;
                // Indexes refer to the grid's VisibleItems in sorted display order, and each item
                // outside the window is removed from Parameters by reference, walking backwards.
                IList visibleItems = printTable.Grid.VisibleItems;
                for (int rowIndex = visibleItems.Count - 1; rowIndex >= 0; rowIndex--)
                {
                    if (argFirstVisibleRow > rowIndex ||
                        rowIndex > rowLastIndex)
                    {
                        SensitivityParameterViewModel param = visibleItems[rowIndex] as SensitivityParameterViewModel;
                        printTable.ViewModel.Parameters.Remove(param);
                    }
                }
            }
            printTable.UpdateLayout();
        }
    }
}
