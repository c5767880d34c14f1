/*
 * Code-behind for the found-parts grid. It wires copy, clear-sorting and best-fit commands to the
 * DevExpress grid, and it acts as the grid view for whatever PartSearchViewModel becomes its data
 * context. An event source asks it to select or expand rows by handle, and it reports selection
 * changes back to the model. Right-clicking a column header records that column as the target of
 * the single-column best-fit command. A placeholder last row never takes focus, gets no unbound
 * values and is held at one end when sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.SupplyChain.Views;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using Grid = Melnotro.Controls.Wpf.Grid;
using ScrollViewer = System.Windows.Controls.ScrollViewer;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    /// <summary>
    /// Interaction logic for FoundParts.xaml
    /// </summary>
    public partial class FoundParts : UserControl, IFoundPartsGridView
    {
        /// <summary>
        /// Set by the right-button handler to the header column under the cursor, or null when the
        /// click was elsewhere. It is the target of ColumnBestFitCommand, which can run only while
        /// it is non-null.
        /// </summary>
        private GridColumn lastTargetColumn;

        public FoundParts()
        {
            // The commands are assigned before InitializeComponent, so they already exist when the
            // XAML loads.
            ClearSortingCommand = new DelegateCommand(ClearSorting, CanClearSorting);
            ColumnBestFitCommand = new DelegateCommand(() => BestFitColumn(lastTargetColumn),
                () => lastTargetColumn != null);
            BestFitAllColumnsCommand = new DelegateCommand(() => BestFitColumn(null), CanDoBestFit);
            // The copy binding is registered on this instance, so it acts on this grid only;
            // the command parameter must be a ClipboardCopyMode.
            var binding = new CommandBinding(CopyCommand, CopySelection, CanCopySelection);
            CommandBindings.Add(binding);
            InitializeComponent();
        }

        private void CanCopySelection(object sender, CanExecuteRoutedEventArgs e)
        {
            // The copy command is enabled only while at least one row is selected.
            e.CanExecute = AnythingSelected(PartsGrid);
        }

        private void CopySelection(object sender, ExecutedRoutedEventArgs e)
        {
            // Unboxing a null parameter throws a NullReferenceException, and a parameter of
            // another type throws an InvalidCastException.
            ClipboardCopyMode mode = (ClipboardCopyMode) e.Parameter;
            CopySelectionImpl(PartsGrid, mode);
        }

        //Help methods

        private bool AnythingSelected(GridControl grid)
        {
            return grid.SelectedItems?.Count > 0;
        }

        private void CopySelectionImpl(GridControl grid, ClipboardCopyMode mode)
        {
            // The grid's own copy mode is saved here and restored in the finally block, so a
            // one-off copy never changes the mode used by later copies, even if CopyToClipboard
            // throws.
            var ccm = grid.ClipboardCopyMode;
            try
            {
                grid.ClipboardCopyMode = mode;
                grid.CopyToClipboard();
            }
            finally
            {
                grid.ClipboardCopyMode = ccm;
            }
        }

        private void PartsGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridTableView view = (GridTableView) PartsGrid.View;


            if (view == null)
            {
                return;
            }

            // The hit test runs on the element that was actually clicked. Only a hit on a column
            // header sets a target column, so a right-click on a row leaves the column best-fit
            // command disabled.
            var info = view.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (info.HitTest == TableViewHitTest.ColumnHeader)
            {
                lastTargetColumn = info.Column;
            }
            else
            {
                lastTargetColumn = null;
            }
        }

        /// <summary>
        /// Handlers are attached with no matching detach, so the event source keeps a reference to
        /// this control.
        /// </summary>
        public void Subscribe(IGridEventSource eventSource)
        {
            eventSource.RowExpandAcquired += RowExpandAcquired;
            eventSource.RowSelectAcquired += RowSelectAcquired;
        }

        /// <summary>
        /// Page size that keeps the single selected row inside the page, rounded up to whole
        /// screens. With 20 rows measured (21 used) and the selection at index 30, ceil(31/21)*21
        /// gives 42.
        /// </summary>
        public int GetCurrentPageSize()
        {
            // This stays 0 unless exactly one row is selected and ItemsSource is an IList. If the
            // item is not in the list, IndexOf returns -1, and the page size then falls back to
            // the visible row count.
            int selectedIndex = 0;
            if(PartsGrid.SelectedItems.Count == 1)
            {
                var dataSource = PartsGrid.ItemsSource as IList;
                if (dataSource != null)
                {
                    selectedIndex = dataSource.IndexOf(PartsGrid.SelectedItem);
                }
            }

            // When the measurement returns null, the +1 also yields null, and the result becomes
            // 0. The whole method then returns 0.
            int numberOfVisibleRows = MeasureNumberOfVisibleRows() + 1 ?? 0;
            int pageSizeNeeded = 0;
            // Index 0 is excluded because the first row already fits in any page of visible rows.
            if (selectedIndex > 0 && numberOfVisibleRows > 0)
            {
                pageSizeNeeded = (int)Math.Ceiling((selectedIndex + 1) / (float)numberOfVisibleRows) * numberOfVisibleRows;
            }

            if (pageSizeNeeded > 0)
            {
                return pageSizeNeeded;
            }
            return numberOfVisibleRows;
        }

        private int? MeasureNumberOfVisibleRows()
        {
            if (this.PartsGridView == null)
            {
                return null;
            }

            // The row height comes from a resource. The "as double?" cast gives null when the
            // resource is not a double, and that null stops the measurement.
            double? rowHeight = Resources["RowHeight"] as double?;
            if (rowHeight == null || double.IsNaN(rowHeight.Value) || rowHeight.Value == 0)
            {
                return null;
            }

            var viewportHeight = this.PartsGridView.ActualHeight;

            if (Double.IsNaN(viewportHeight) || viewportHeight == 0)
            {
                return null;
            }

            // A partly visible row counts as a whole one. For example, a 410-unit viewport with
            // 20-unit rows gives ceil(20.5) = 21.
            return Convert.ToInt32(Math.Ceiling(viewportHeight / rowHeight.Value));
        }

        private bool CanClearSorting()
        {
            return PartsGrid.SortInfo.Count > 0;
        }

        private bool CanDoBestFit()
        {
            return PartsGrid.Columns.Count > 0;
        }

        private void ClearSorting()
        {
            PartsGrid.ClearSorting();
        }

        private void BestFitColumn(GridColumn column)
        {
            // A null column means every column is best-fitted. The all-columns command passes null
            // on purpose.
            if (column == null)
            {
                ((GridTableView) PartsGrid.View).BestFitColumns();
            }
            else
            {
                ((GridTableView) PartsGrid.View).BestFitColumn(column);
            }
        }

        private void RowSelectAcquired(object sender, RowEventArgs e)
        {
            // If the requested row is already the first selected handle, the selection is left
            // untouched. Otherwise it is replaced by that single row.
            var selectedRowHandles = PartsGridView.DataControl.GetSelectedRowHandles();
            if (selectedRowHandles != null && 
                selectedRowHandles.Length != 0 &&
                    selectedRowHandles.First() == e.RowHandle)
            {
                return;
            }

            PartsGridView.DataControl.SelectedItems.Clear();
            PartsGridView.DataControl.SelectItem(e.RowHandle);
        }

        private void RowExpandAcquired(object sender, RowExpandEventArgs e)
        {
            // The row is expanded or collapsed first, and then scrolled into view, so the view
            // scrolls to the row's new layout.
            PartsGrid.SetMasterRowExpanded(e.RowHandle, e.IsExpanded);
            PartsGridView.ScrollIntoView(e.RowHandle);
        }
        public static RoutedUICommand CopyCommand { get; } = new RoutedUICommand("Copy", "CopyCommand", typeof(FoundParts));

        public Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.PartSearchViewModel Model => this.DataContext as Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.PartSearchViewModel;

        private void Details_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            (sender as UIElement).BubbleUpWouseWheel(e, null);
            e.Handled = true;
        }

        private void FoundParts_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old model's link to this control is cleared before the new model gets it, so
            // only the current data context holds this control as its grid view.
            if (e.OldValue is PartSearchViewModel oldModel)
            {
                oldModel.GridView = null;
            }

            if (e.NewValue is PartSearchViewModel newModel)
            {
                newModel.GridView = this;
            }
        }

        /// <summary>
        /// Both data and column updates are suspended here. Each call must be followed by
        /// EndGridUpdate so that the grid resumes updating.
        /// </summary>
        public void BeginGridUpdate()
        {
            this.PartsGrid.BeginDataUpdate();
            this.PartsGrid.Columns.BeginUpdate();
        }

        public void EndGridUpdate()
        {
            this.PartsGrid.EndDataUpdate();
            this.PartsGrid.Columns.EndUpdate();
        }

        private void PartsGrid_OnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            Model?.OnSelectionChanged();
        }

        public ICommand ClearSortingCommand { get; }
        public ICommand<object> ColumnBestFitCommand { get; }

        public ICommand BestFitAllColumnsCommand { get; }

        /// <summary>
        /// Unbound column values are read from the row's view model through its field-name indexer.
        /// Set requests (IsGetData false) are ignored, and the placeholder last row gets no value.
        /// </summary>
        private void PartsGrid_OnCustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (!e.IsGetData)
            {
                return;
            }

            var grid = sender as Grid;
            var part = grid?.GetRowByListIndex(e.ListSourceRowIndex) as FoundPartViewModel;

            if (part == null || part is LastRowViewModel)
            {
                return;
            }

            e.Value = part[e.Column.FieldName];
        }

        private void OnShowFilterPopup(object sender, FilterPopupEventArgs e)
        {
            // Only Boolean columns get the Yes/No filter list. Other columns keep the grid's
            // default filter popup.
            if (e.Column.FieldType != typeof(Boolean))
            {
                return;
            }

            List<Object> comboBoxItems = new List<Object>();
            comboBoxItems.Add(new CustomComboBoxItem {
                DisplayValue = "Yes",
                EditValue = true
            });
            comboBoxItems.Add(new CustomComboBoxItem {
                DisplayValue = "No",
                EditValue = false
            });
            e.ComboBoxEdit.ItemsSource = comboBoxItems;
        }

        private void OnCustomFilterDisplayText(object sender, CustomFilterDisplayTextEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            string filterDisplayText = e.Value.ToString();
            // "Unchecked" is replaced before "Checked". In the opposite order, "Unchecked" would
            // become "UnYes".
            e.Value =
                filterDisplayText.Replace("[]", "Models").Replace("Unchecked", "No").Replace("Checked", "Yes");
        }

        private void ComponentsGridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var isControlPressed = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            if (isControlPressed)
            {
                // Control plus the wheel scrolls sideways. The ScrollViewer is reached through the
                // templated parent of the view's scroll content presenter.
                var scrollViewer = ((sender as Grid)?.View?.ScrollContentPresenter?.TemplatedParent) as ScrollViewer;

                if (scrollViewer != null)
                {
                    // A positive Delta scrolls left and a negative one scrolls right. The step
                    // runs once per unit of Delta, so a Delta of 120 calls LineLeft 120 times.
                    Action action = e.Delta > 0 ? (Action) scrollViewer.LineLeft : scrollViewer.LineRight;
                    for (int i = 0; i < Math.Abs(e.Delta); i++)
                    {
                        action();
                    }
                }
                e.Handled = true;
            }
        }

        private void PartsGridView_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The active part's export operations are refreshed just before the menu opens, so
            // their states match the current part.
            var part = Model.ActivePart;
            if (part == null)
            {
	            return;
            } 

            part.ExportOperation?.RefreshState();
            part.ExportWithParametersOperation?.RefreshState();
            part.ExportItemToLibOperation?.RefreshState();
        }
        private void OnFocusedRowChanging(object sender, GridFocusedRowChangingArgs args)
        {
            // Focus is never allowed to move onto the placeholder last row.
            if (args.NewRowData is LastRowViewModel && sender is TableView view)
            {
                args.Cancel = true;
            }
        }

        private void PartsGrid_OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Each comparison is checked for the placeholder row first. If neither row is the
            // placeholder, Handled stays false and the grid's normal comparison applies.
            var isFirstLastRow = e.Source.GetRowByListIndex(e.ListSourceRowIndex1) is LastRowViewModel;
            var isSecondLastRow = e.Source.GetRowByListIndex(e.ListSourceRowIndex2) is LastRowViewModel;

            // Make sure ascending sorting always serve LastRowViewModel at the end and descending serve itch at the begining
            if (isFirstLastRow)
            {
                // When both rows are placeholders, this first branch decides the result.
                e.Result = e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? -1 : 1;
                e.Handled = true;
                return;
            }

            if (isSecondLastRow)
            {
                e.Result = e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? 1 : -1;
                e.Handled = true;
            }
        }
    }

}
