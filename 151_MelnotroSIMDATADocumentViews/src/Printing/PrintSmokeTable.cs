/*
 * Prints a smoke table by building a detached copy of an on-screen table, paging its rows and
 * trimming the copy to the rows of one page. The copy takes the source's data, sorted columns and
 * search string, and its filter panel and vertical scroll bar are hidden. Height is estimated from
 * the header and row minimum heights times the grid's visible item count rather than read from a
 * layout result. Pages are cut by that row height, and preparing removes the items outside the
 * page from the view model.
 */
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Views.Controls;
using DevExpress.Mvvm.Native;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.SimData.DocumentViews.Printing
{
    public class PrintSmokeTable : PrintTableBase
    {
        private readonly SmokeTable sourceTable;

        public PrintSmokeTable(SmokeTable sourceTable)
        {
            this.sourceTable = sourceTable;
        }

        protected override Visual CreateTableForPrinting(bool argMonochromeMode)
        {
            SmokeTable table = new SmokeTable();
            table.DataContext = new SmokeTableViewModel();
            sourceTable.ViewModel.CopyData(table.ViewModel);

            if (argMonochromeMode)
            {
                table.ViewModel.InMonochromePrintMode = true;
                // Both the table view model and each copied parameter get the monochrome flag.
                table.ViewModel.Parameters.ForEach(x => x.InMonochromePrintMode = true);
            }

            // Sorting is reapplied from each sorted source column with its order and index, so the
            // copy's VisibleItems follow the screen order.
            table.Grid.ClearSorting();
            foreach (var column in sourceTable.Grid.Columns)
            {
                if (column.IsSorted)
                {
                    table.Grid.SortBy(column, column.SortOrder, column.SortIndex);
                }
            }

            table.FilterPanel.Visibility = Visibility.Collapsed;
            // The copy uses the same search text as the screen grid; measuring and trimming both
            // count the grid's VisibleItems.
            table.TableView.SearchString = sourceTable.TableView.SearchString;
            table.TableView.VerticalScrollbarVisibility = ScrollBarVisibility.Hidden;

            return table;
        }

        protected override void MeasureTable(Visual argControl, int argPageWidth, int argPageHeight, int argDpiX, int argDpiY, int argPageNum,
            out int firstVisibleRow, out int visibleRows, out int firstVisibleColumn, out int visibleColumns, out int totalPages)
        {
            double pageWidthInPx = (double)argPageWidth / ((double)argDpiX / 96.0);
            double pageHeightInPx = (double)argPageHeight / ((double)argDpiY / 96.0);

            var table = argControl as SmokeTable;

            Size availableSize = new Size(pageWidthInPx, pageHeightInPx);
            table.Arrange(new Rect(availableSize));
            table.UpdateLayout();

            int count = table.Grid.VisibleItems.Count;

            // estimate height of the table as it is not rendered yet (NOT measured) and we cannot get an actual height...
            var headerMinHeight = table.TableView.HeaderPanelMinHeight;
            var rowMinHeight = table.TableView.RowMinHeight;
            var totalRowHeight = rowMinHeight * count;
            // Two extra pixels are added here and taken off the page space below; e.g. a 30 px
            // header plus 100 rows of 16 px gives 1632 px.
            var totalHeight = headerMinHeight + totalRowHeight + 2;

            // The copy is measured at page width and at the estimated height.
            table.Measure(new Size(pageWidthInPx, totalHeight));

            firstVisibleRow = 0;
            visibleRows = count;
            totalPages = 1;
            if (totalHeight > pageHeightInPx)
            {
                var pageDeltaHeight = (pageHeightInPx - headerMinHeight - 2);
                // e.g. (768 - 30 - 2) / 16 floors to 46 rows per page, so page 2 starts at row 92.
                visibleRows = (int)System.Math.Floor(pageDeltaHeight / rowMinHeight);
                // Pages are the row count over the rows per page, rounded up; e.g. 100 rows at
                // 45 per page gives 3.
                totalPages = (int)System.Math.Ceiling((double)count / visibleRows);
                firstVisibleRow = (argPageNum * visibleRows);
            }

            firstVisibleColumn = 0;
            // Columns are not paged; PrepareTableForPrinting does not read these values.
            visibleColumns = 6;
        }

        protected override void PrepareTableForPrinting(Visual argControl, int argFirstVisibleRow, int argVisibleRows, int argFirstVisibleColumn, int argVisibleColumns)
        {
            var printTable = argControl as SmokeTable;

            using (printTable.ViewModel.Parameters.DeclareSuppressChangeEventsBlock())
            {
                int rowLastIndex = argFirstVisibleRow + argVisibleRows - 1;
                IList visibleItems = printTable.Grid.VisibleItems;
                // Positions follow VisibleItems, and items outside the window are removed from
                // Parameters by reference, from the end backwards.
                for (int rowIndex = visibleItems.Count - 1; rowIndex >= 0; rowIndex--)
                {
                    if (argFirstVisibleRow > rowIndex ||
                        rowIndex > rowLastIndex)
                    {
                        SmokeParameterViewModel param = visibleItems[rowIndex] as SmokeParameterViewModel;
                        printTable.ViewModel.Parameters.Remove(param);
                    }
                }
            }
            // After trimming, the percentage column is given the DesiredSize width from the
            // earlier measure, and layout is refreshed before rendering.
            printTable.PercentageColumn.Width = printTable.DesiredSize.Width;
            printTable.UpdateLayout();
        }
    }
}
