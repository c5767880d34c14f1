/*
 * Code-behind for the report's tree grid. It defines commands for clearing sorting, best-fitting
 * columns and copying the selection, overrides the grid's filtering and sorting, and tells the
 * view model when the view is loaded or unloaded. The commands are created before
 * InitializeComponent so that XAML bindings find them already set. Sorting uses each row's
 * collection index rather than cell values, and a converter-style method supplies a row's compare
 * state to the compare-state column.
 */
using Melnotro.BOM.Report.ViewModels;
using DevExpress.Data;
using DevExpress.Data.TreeList;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.BOM.Common.UI.Controls;

namespace Melnotro.BOM.Report.Views
{
    public partial class BomReportView
    {
        public ICommand ClearSortingCommand { get; }

        public ICommand<GridColumn> BestFitColumnCommand { get; }
        public ICommand BestFitAllColumnsCommand { get; }
        public ICommand<DevExpress.Xpf.Grid.ClipboardCopyMode> CopyCommand { get; }

        private TreeListView GridView => (TreeListView)ItemsGrid.View;

        public BomReportView()
        {
            // Clearing is enabled only while at least one column is sorted, and copying only while
            // rows are selected.
            ClearSortingCommand = new DelegateCommand(() => ItemsGrid.ClearSorting(), () => ItemsGrid.SortInfo.Any());
            BestFitColumnCommand = new DelegateCommand<GridColumn>(column => GridView.BestFitColumn(column), column => column != null);
            BestFitAllColumnsCommand = new DelegateCommand(() => GridView.BestFitColumns());
            CopyCommand = new DelegateCommand<DevExpress.Xpf.Grid.ClipboardCopyMode>(mode => GridUtils.CopySelection(ItemsGrid, mode), _ => ItemsGrid.SelectedItems?.Count > 0);
            InitializeComponent();
        }

        /// <summary>
        /// Marks every node visible and handled, so the grid's own node filtering never hides a
        /// row.
        /// </summary>
        private void TreeListView_OnCustomNodeFilter(object sender, TreeListNodeFilterEventArgs e)
        {
            e.Visible = true;
            e.Handled = true;
        }

        /// <summary>
        /// Orders rows by CollectionIndex whichever column is sorted, so sorting only keeps or
        /// reverses the collection's order. Example: indexes 3 and 7 give -4 when ascending and 4
        /// when descending.
        /// </summary>
        private void TreeListView_OnCustomColumnSort(object sender, TreeListCustomColumnSortEventArgs e)
        {
            var item1 = (BomReportRowViewModel)e.Node1.Content;
            var item2 = (BomReportRowViewModel)e.Node2.Content;

            switch (e.Column.SortOrder)
            {
                // A column with no sort order leaves the two rows equal.
                case ColumnSortOrder.None:
                    e.Result = 0;
                    break;
                case ColumnSortOrder.Ascending:
                    e.Result = item1.CollectionIndex - item2.CollectionIndex;
                    break;
                case ColumnSortOrder.Descending:
                    e.Result = item2.CollectionIndex - item1.CollectionIndex;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            e.Handled = true;
        }

        private void BomReportView_OnLoaded(object sender, RoutedEventArgs e)
        {
            ((BomReportViewModel)DataContext).NotifyViewLoaded();
        }

        private void BomReportView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            ((BomReportViewModel)DataContext).NotifyViewUnloaded();
        }

        /// <summary>
        /// Expects the grid column first and the row view model second. Fewer values, other types,
        /// or any column not bound to CompareState leave the target unchanged through
        /// Binding.DoNothing.
        /// </summary>
        private object GetRowCompareState(object[] values, Type type, object parameter, CultureInfo culture)
        {
            if (values.Length < 2)
            {
                return Binding.DoNothing;
            }

            var column = values[0] as GridColumn;
            var rowViewModel = values[1] as BomReportRowViewModel;

            if (column == null || rowViewModel == null || column.FieldName != nameof(rowViewModel.CompareState))
            {
                return Binding.DoNothing;
            }

            return rowViewModel.RowCompareState;
        }
    }
}
