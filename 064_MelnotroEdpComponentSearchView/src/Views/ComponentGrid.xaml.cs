/*
 * Code-behind for the component grid. It fills unbound column cells from the row view model's
 * indexer. On Loaded it subscribes to VisibleColumns and ShowGroupPanel changes, and on Unloaded
 * it removes those handlers. It best-fits columns that are flagged as needing it and ungroups
 * every column when the group panel is hidden. It also turns Ctrl+wheel into horizontal scrolling,
 * keeps focus off the trailing LastRowViewModel, and makes End select the row just before it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using TableView = DevExpress.Xpf.Grid.TableView;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    public partial class ComponentGrid
    {
        /// <summary>
        /// Kept in fields so that Unloaded can remove the exact handlers that Loaded added;
        /// AddValueChanged holds the handler until it is removed.
        /// </summary>
        private PropertyDescriptor visibleColumnsPropertyDescriptor;
        private PropertyDescriptor showGroupPanelPropertyDescriptor;

        public ComponentGrid()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Only read requests are served; set requests from the grid are ignored.
        /// </summary>
        private void GridControlCustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (!e.IsGetData)
            {
                return;
            }

            // Rows that are not ComponentViewModel, such as the trailing last row, leave the cell
            // value unset.
            var row = (sender as Melnotro.Controls.Wpf.Grid)?.GetRowByListIndex(e.ListSourceRowIndex) as ComponentViewModel;

            if (row == null)
            {
                return;
            }

            e.Value = row[e.Column.FieldName];
        }

        private void TableViewOnLoaded(object sender, RoutedEventArgs e)
        {
            visibleColumnsPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(GridViewBase.VisibleColumnsProperty, typeof(GridViewBase));
            visibleColumnsPropertyDescriptor.AddValueChanged(sender as GridTableView, GridVisibleColumnsChanged);


            showGroupPanelPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(GridViewBase.ShowGroupPanelProperty, typeof(GridViewBase));
            showGroupPanelPropertyDescriptor.AddValueChanged(sender as GridTableView, ShowGroupPanelChanged);
        }

        private void TableViewOnUnloaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional covers an Unloaded that arrives without a prior Loaded.
            visibleColumnsPropertyDescriptor?.RemoveValueChanged(sender as GridTableView, GridVisibleColumnsChanged);
            showGroupPanelPropertyDescriptor?.RemoveValueChanged(sender as GridTableView, ShowGroupPanelChanged);
        }

        private void GridVisibleColumnsChanged(object? sender, EventArgs e)
        {
            if (sender is not GridTableView gridView)
            {
                return;
            }
            
            if (gridView.DataContext == null)
            {
                return;
            }
            
            // The DataContext is cast directly, so a non-SearchContextViewModel context throws
            // InvalidCastException.
            var columns = ((SearchContextViewModel)gridView.DataContext).SearchResultViewModel.Columns;
            foreach (var gridColumn in gridView.Grid.Columns)
            {
                // Grid columns are matched to view-model columns by header equality; a grid column
                // with no match is skipped.
                var column = columns.FirstOrDefault(col => Equals(col.Header, gridColumn.Header));

                if (column is {NeedsBestFit: true})
                {
                    // The best fit is queued on the dispatcher so it runs after the current column
                    // change completes, and the flag is cleared only when it runs.
                    Dispatcher.CurrentDispatcher.BeginInvoke(() =>
                    {
                        gridView.BestFitColumn(gridColumn);
                        column.NeedsBestFit = false;
                    });
                }
            }
        }
        
        private void ShowGroupPanelChanged(object? sender, EventArgs e)
        {
            if (sender is GridTableView gridView && !gridView.ShowGroupPanel)
            {
                // ToList takes a snapshot first, because UngroupBy changes GroupedColumns while
                // the loop runs.
                foreach (var gridColumn in gridView.GroupedColumns.ToList())
                {
                    gridView.Grid.UngroupBy(gridColumn);
                }
            }
        }

        private void ComponentsGridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // With Ctrl held, the wheel scrolls sideways instead: a positive delta (wheel up)
            // scrolls left and a negative one scrolls right.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                var scrollViewer = (System.Windows.Controls.ScrollViewer) ((Melnotro.Controls.Wpf.Grid) sender).View?.ScrollContentPresenter?.TemplatedParent;

                if (scrollViewer != null)
                {
                    var action = e.Delta > 0
                        ? (Action) scrollViewer.LineLeft
                        : scrollViewer.LineRight;

                    // The step count equals the raw delta, so one standard notch of 120 causes 120
                    // LineLeft or LineRight calls.
                    for (var i = 0; i < Math.Abs(e.Delta); i++)
                    {
                        action();
                    }
                }
                
                // Marked handled even when no ScrollViewer is found, so Ctrl+wheel never scrolls
                // vertically.
                e.Handled = true;
            }
        }

        private void OnFocusedRowChanging(object sender, GridFocusedRowChangingArgs args)
        {
            // Cancelling keeps keyboard and mouse focus from landing on the placeholder last row.
            if (args.NewRowData is LastRowViewModel && sender is TableView)
            {
                args.Cancel = true;
            }
        }

        private void TableViewOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.End && sender is TableView view && view.Grid.ItemsSource is ObservableCollectionEx<IGridRow> rows)
            {
                if (rows.Any(r => r.IsLastRow))
                {
                    // This assumes the last-row item sits at the end of the list. With five items,
                    // Count - 2 = 3 selects the final real row.
                    view.Grid.SelectedItems = new System.Collections.Generic.List<IGridRow>()
                    {
                        rows[rows.Count - 2]
                    };
                    
                    // Scrolling and refocusing keeps the new selection visible and keeps keyboard
                    // input on the grid.
                    view.ScrollIntoView(view.Grid.SelectedItem);
                    view.Focus();
                    
                    e.Handled = true;
                }
            }
        }
    }
}
