/*
 * Builds and refreshes a GridView-based list from a ResultTable. Init stores the owning control
 * and table and fills CellsArray with one array of cell view models per table line. It then
 * creates one column per header cell, whose template binds to the matching array index, and marks
 * sorted columns in the headers. Header clicks sort the table and rebuild the rows and arrows,
 * while double clicks on a row jump to the line's link point on the board. OwnView.OwnListView has
 * to use a GridView, because the code casts its View to one.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable;

namespace PDNAnalyzer.WPF.ElementControl.ResultTableComponent
{
    public class ResultTableComponentViewModel : ViewModelBase
    {
        // properties
        public ResultTableComponent OwnView { get; private set; }
        public ResultTable Table { get; private set; }
        public ObservableCollection<ResultTableComponentCellViewModel[]> CellsArray { get; private set; }


        /// <summary>
        /// The column index maps to a position in each row array: for index 2 the binding path is
        /// [2], so the column shows element 2 of every row's cell array. The header is itself a
        /// cell view model, so it gets the same click wiring as body cells.
        /// </summary>
        private GridViewColumn GetColumn(ResultTable.Cell cell, int index)
        {
            GridViewColumn column = new GridViewColumn
            {
                Header = GetCellView(cell),
                HeaderTemplate = Resources.ResultTableHeaderCellDataTemplate(OwnView)
            };

            Binding bind = new Binding($"[{index}]");
            // OneTime is enough because sorting rebuilds CellsArray with new view models instead
            // of changing existing ones.
            bind.Mode = BindingMode.OneTime;

            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(ContentControl));
            factory.SetValue(ContentControl.ContentTemplateProperty, Resources.ResultTableCellDataTemplate(OwnView));
            // Stretch lets the cell template and its background fill the column width.
            factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            factory.SetBinding(ContentControl.ContentProperty, bind);

            var template = new DataTemplate();
            template.VisualTree = factory;

            column.CellTemplate = template;
            return column;
        }

        public void Init(ResultTableComponent ownView, ResultTable table)
        {
            this.OwnView = ownView;
            Table = table;

            // CellsArray has to exist before FillTable, which clears and refills it.
            CellsArray = new ObservableCollection<ResultTableComponentCellViewModel[]>();
            FillTable();
            UpdateHeader();
        }

        private void FillTable()
        {
            // ItemsSource is detached first because WPF does not allow Items.Clear while an
            // ItemsSource is set.
            OwnView.OwnListView.ItemsSource = null;
            UpdateCellsArray();
            OwnView.OwnListView.Items.Clear();
            OwnView.OwnListView.ItemsSource = CellsArray;

            // clear colums
            (OwnView.OwnListView.View as GridView).Columns.Clear();

            // i tracks the header position, which becomes the row array index bound by the column.
            int i = 0;
            foreach (var cell in Table.Header.Cells)
            {
                GridViewColumn column = GetColumn(cell, i);
                ++i;
                (OwnView.OwnListView.View as GridView).Columns.Add(column);
            }
        }

        private ResultTableComponentCellViewModel GetCellView(ResultTable.Cell cell)
        {
            var cellVM = new ResultTableComponentCellViewModel();
            // Every cell, header or body, is wired to the same three handlers; which one fires
            // depends on the template event that calls it.
            cellVM.Init(this, cell, OnCellClick, OnHeaderCellClick, OnCellDoubleclick);
            return cellVM;
        }

        private void OnHeaderCellClick(ResultTable.Cell cell, bool shiftPressed)
        {
            // Only the column index is used; the row index is discarded.
            if (FindCellPosition(cell, out var positionX, out var _))
            {
                // sort
                SortColumn(positionX, shiftPressed);
            }
        }

        private void OnCellClick(ResultTable.Cell cell)
        {

        }

        private void OnCellDoubleclick(ResultTable.Cell firstLineCell)
        {
            // The double click passes the row's first cell, from which the table finds the line; a
            // row without a line or a link point does nothing.
            ResultTable.Line line = Table.FindLineByCell(firstLineCell);
            if (line == null)
                return;

            ResultTable.HyperlinkTag.LinkPoint lp = line.GetLinkPoint(); 
            if (lp == null)
                return;

            // With the overlay enabled, the view navigates to the linked object. Otherwise the
            // board zooms to a square spanning 2e6 units each way around the link point: a point
            // at (10e6, 5e6) gives the rectangle from (8e6, 3e6) to (12e6, 7e6).
            if (Table.Simulator.Settings.Visualisation.CurrentOverlayMode == VisualisationSettings.OverlayMode.Enabled)
            {
                ResultTableNavigateToBoardComponent.NavigateToResultComponent(Table.Simulator, lp.TargetObject);
            }
            else
            {
                Table.Simulator.Board.GraphicalView_ZoomOnRect((int)(lp.CoordsX - 2e6), (int)(lp.CoordsY - 2e6), (int)(lp.CoordsX + 2e6), (int)(lp.CoordsY + 2e6));
            }
        }

        /// <summary>
        /// Returns y = 0 for a header cell and y = n for a cell in the n-th line, counting from 1.
        /// x is the cell's index within its line, and the method returns false when no index
        /// differs from -1.
        /// </summary>
        private bool FindCellPosition(ResultTable.Cell cell, out int x, out int y)
        {
            y = 0;
            x = Table.Header.FindCellIndex(cell);
            if (-1 != x)
            {
                return true;
            }
            // check lines
            foreach (var line in Table.Lines)
            {
                ++y;
                x = line.FindCellIndex(cell);
                if (-1 != x)
                {
                    return true;
                }
            }
            return false;
        }

        private void UpdateCellsArray()
        {
            // Each line becomes a fresh array of new cell view models; clearing and refilling the
            // observable collection makes the bound list redraw without touching the columns.
            CellsArray.Clear();
            foreach (var line in Table.Lines)
            {
                var cellsVM = new ResultTableComponentCellViewModel[line.Cells.Count];
                for (int i = 0; i < line.Cells.Count; ++i)
                {
                    cellsVM[i] = GetCellView(line.Cells[i]);
                }
                CellsArray.Add(cellsVM);
            }
        }

        private void UpdateHeader()
        {
            // Headers are found through the column objects, so each arrow follows the header cell
            // its column shows.
            foreach (GridViewColumn gridColumn in (OwnView.OwnListView.View as GridView).Columns)
            {
                ResultTableComponentCellViewModel cellViewModel = (ResultTableComponentCellViewModel)gridColumn.Header;

                var currentColumn = Table.Header.FindCellIndex(cellViewModel.Cell);
                var task = Table.Header.Sotring.FindTaskByColumn(currentColumn);

                // A column with no sort task gets no arrow.
                if (null == task)
                {
                    cellViewModel.Prefix = "";
                    continue;
                }

                switch(task.Direction)
                {
                    case ViewModel.ResultTables.ResultTableSotringController.Direction.Undefined:
                        cellViewModel.Prefix = "";
                        break;
                    // Ascending shows ▼ and Descending ▲, as coded here.
                    case ViewModel.ResultTables.ResultTableSotringController.Direction.Ascending:
                        cellViewModel.Prefix = "▼";
                        break;
                    case ViewModel.ResultTables.ResultTableSotringController.Direction.Descending:
                        cellViewModel.Prefix = "▲";
                        break;
                    default:
                        break;
                }

            }
        }

        private void SortColumn(int x, bool incrementalSorting)
        {
            // sort
            Table.SortByColumn(x, incrementalSorting);
            // Sorting changes the order of the table's lines, so the rows are rebuilt and the
            // arrows redrawn, while the columns stay as they are.
            UpdateCellsArray();
            UpdateHeader();
        }
    }

}
