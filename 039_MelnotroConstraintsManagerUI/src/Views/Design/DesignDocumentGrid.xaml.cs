/*
 * Code-behind for a DevExpress grid that lists a design document's constraints and keeps
 * selection, focus and editors in step with events raised by DesignDocumentViewModel. Handlers are
 * attached through weak event managers when the control loads or its data context changes, and
 * detached on unload. _subscribedViewModel records which view model they were attached to.
 * Navigation events resolve model objects to row handles by scanning visible rows. SelectCell or
 * SelectCells then focus the grid, select cells, set the current column and queue a focused-row
 * refresh. Other handlers refresh data while keeping the first selected row, block editing of some
 * cells, turn Shift+wheel into horizontal scrolling and open the name editor for a new constraint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using Melnotro.ConstraintsManager.UI.Views.Controls.Grids;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Events;

namespace Melnotro.ConstraintsManager.UI.Views.Design
{
    /// <summary>
    /// Interaction logic for DesignDocumentGrid.xaml
    /// </summary>
    public partial class DesignDocumentGrid : UserControl
    {
        /// <summary>
        /// Handlers are attached here so that a data context set before the first load is seen.
        /// OnLoaded removes and re-adds them, so this early subscription is never doubled.
        /// </summary>
        public DesignDocumentGrid()
        {
            InitializeComponent();
            DataContextChanged += DataContextChangedHandler;
            Unloaded += OnUnloaded;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Each handler is removed before it is added, so repeated Loaded events leave one
        /// registration each. Loaded itself is never unsubscribed, which is what lets a reloaded
        /// control reattach.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;
            Unloaded += OnUnloaded;
            DataContextChanged -= DataContextChangedHandler;
            DataContextChanged += DataContextChangedHandler;
            if (ViewModel != null)
            {
                UnsubscribeViewModelEvents();
                SubscribeViewModelEvents();
            }
        }

        /// <summary>
        /// Unloaded is also unsubscribed; OnLoaded attaches all handlers again when the control is
        /// loaded again.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;
            DataContextChanged -= DataContextChangedHandler;
            if (ViewModel != null)
            {
                UnsubscribeViewModelEvents();
            }
        }

        /// <summary>
        /// Null when the data context is anything other than a DesignDocumentViewModel.
        /// </summary>
        private DesignDocumentViewModel ViewModel => DataContext as DesignDocumentViewModel;

        /// <summary>
        /// The view model the handlers are currently attached to, so they can still be removed from
        /// it after DataContext already points at a new one. It is null when nothing is attached.
        /// </summary>
        private DesignDocumentViewModel _subscribedViewModel;

        /// <summary>
        /// Removing handlers before adding them means a repeated data context change never
        /// registers a handler twice. Handlers on the previous view model are removed before the
        /// new one is subscribed.
        /// </summary>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                UnsubscribeViewModelEvents();
                SubscribeViewModelEvents();
            }
        }

        private void UnsubscribeViewModelEvents()
        {
            // Falls back to the current view model when nothing has been recorded as subscribed.
            var viewModel = _subscribedViewModel ?? ViewModel;
            WeakEventManager<DesignDocumentViewModel, RuleChangedEvengArg>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.RuleChanged), RuleChangedHandler);
            WeakEventManager<DesignDocumentViewModel, NavigationEventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.NavigateToConstraint), OnNavigateToConstraint);
            WeakEventManager<DesignDocumentViewModel, ShownDialogEventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.ShownDialog), ShownDialog);
            WeakEventManager<DesignDocumentViewModel, NavigationToRuleEventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.NavigateToRule), NavigateToRuleHandler);
            WeakEventManager<DesignDocumentViewModel, LinkedRuleChangedEventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.LinkedRuleChanged), OnLinkedRuleChanged);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.AddingConstraint), AddingConstraint);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.AddedConstraintExternal), AddedConstraintExternal);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.UnitSystemChanged), OnUnitSystemChanged);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.EndUpdateColumns), OnColumnsUpdated);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .RemoveHandler(viewModel, nameof(DesignDocumentViewModel.RuleDefaultValuesChanged), OnRuleDefaultValuesChanged);
            _subscribedViewModel = null;
        }

        /// <summary>
        /// WeakEventManager holds these handlers weakly, so the view model does not keep this
        /// control alive through them. Callers run UnsubscribeViewModelEvents first, so the old
        /// view model is detached before the recorded one is replaced.
        /// </summary>
        private void SubscribeViewModelEvents()
        {
            WeakEventManager<DesignDocumentViewModel, RuleChangedEvengArg>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.RuleChanged), RuleChangedHandler);
            WeakEventManager<DesignDocumentViewModel, NavigationEventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.NavigateToConstraint), OnNavigateToConstraint);
            WeakEventManager<DesignDocumentViewModel, ShownDialogEventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.ShownDialog), ShownDialog);
            WeakEventManager<DesignDocumentViewModel, NavigationToRuleEventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.NavigateToRule), NavigateToRuleHandler);
            WeakEventManager<DesignDocumentViewModel, LinkedRuleChangedEventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.LinkedRuleChanged), OnLinkedRuleChanged);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.AddingConstraint), AddingConstraint);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.AddedConstraintExternal), AddedConstraintExternal);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.UnitSystemChanged), OnUnitSystemChanged);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.EndUpdateColumns), OnColumnsUpdated);
            WeakEventManager<DesignDocumentViewModel, EventArgs>
                .AddHandler(ViewModel, nameof(DesignDocumentViewModel.RuleDefaultValuesChanged), OnRuleDefaultValuesChanged);
            _subscribedViewModel = ViewModel;
        }

        /// <summary>
        /// Reselects the first previously selected row after an external add, in the current column
        /// or in the Name column when none is current. When no row was selected, the selection is
        /// simply cleared.
        /// </summary>
        private void AddedConstraintExternal(object sender, EventArgs e)
        {
            var column = RootGrid.CurrentColumn ?? RootGrid.Columns.FirstOrDefault(x => x.FieldName == nameof(DesignConstraintModel.Name));
            int[] selections = RootGrid.GetSelectedRowHandles();
            RootGrid.UnselectAll();
            if (selections != null && selections.Length > 0)
            {
                this.SelectCell((TableView)RootGrid.View, (int)selections[0], column);
            }

        }

        private void OnRuleDefaultValuesChanged(object sender, EventArgs e)
        {
            RefreshGridData();
        }

        private void OnUnitSystemChanged(object sender, EventArgs e)
        {
            RefreshGridData();
        }

        /// <summary>
        /// The column and selected handles are captured before RefreshData because the refresh and
        /// UnselectAll would lose them. Only the first selected handle is restored, so a selection
        /// of three rows comes back as one cell.
        /// </summary>
        private void RefreshGridData()
        {
            var column = RootGrid.CurrentColumn ?? RootGrid.Columns.FirstOrDefault(x => x.FieldName == nameof(DesignConstraintModel.Name));
            int[] selections = RootGrid.GetSelectedRowHandles();
            try
            {
                // A KeyNotFoundException from the refresh is only traced, so the reselection below
                // still runs.
                RootGrid.RefreshData();
            }
            catch (KeyNotFoundException ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            RootGrid.UnselectAll();
            if (selections != null && selections.Length > 0)
            {
                this.SelectCell((TableView)RootGrid.View, (int)selections[0], column);
            }
        }

        /// <summary>
        /// Invoke runs synchronously on the application dispatcher, so band positions are updated
        /// before the event returns. Nothing happens when there is no current application or the
        /// view is not a TableViewEx.
        /// </summary>
        private void OnColumnsUpdated(object sender, EventArgs e)
        {
            Application.Current?.Dispatcher?.Invoke(new Action(() =>
            {
                if (RootGrid.View is TableViewEx tableViewEx)
                    tableViewEx.UpdateBandsPositions();
            }));
        }

        private void RuleChangedHandler(object sender, RuleChangedEvengArg e)
        {
            // BeginInvoke queues the refresh to run after the view model's event has returned
            // instead of inside it.
            Dispatcher?.BeginInvoke(new Action(() => { RootGrid.RefreshFocusedRow(); }));
        }

        /// <summary>
        /// While a dialog is shown, edits are not committed when focus leaves the grid. Committing
        /// on lost focus resumes once e.Shown is false.
        /// </summary>
        private void ShownDialog(object sender, ShownDialogEventArgs e)
        {
            RootGrid.CommitEditingByLostFocus = !e.Shown;
            RootGrid.ChangeSelectionState(true);
        }

        /// <summary>
        /// SameColumn keeps the current column; otherwise the Name column is used. A null Names
        /// selects the single row for Name. A Names list selects every row found, and names with no
        /// visible row are skipped through the int.MinValue sentinel.
        /// </summary>
        private void OnNavigateToConstraint(object sender, NavigationEventArgs e)
        {
            if (RootGrid.View is TableView tableView && ViewModel != null)
            {
                GridColumn column;
                if (!e.SameColumn)
                    column = RootGrid.Columns.FirstOrDefault(x => x.FieldName == nameof(DesignConstraintModel.Name));
                else
                    column = RootGrid.CurrentColumn as GridColumn;
                RootGrid.UnselectAll();
                if (e.Names == null)
                {
                    int rowHandle = TryFindRowHandle(e.Name, e.IsClass, e.ScopeType);
                    if (rowHandle != int.MinValue)
                        this.SelectCell(tableView, rowHandle, column);
                }
                else
                {
                    var handles = new List<int>();
                    foreach (var name in e.Names)
                    {
                        int rowHandle = TryFindRowHandle(name, e.IsClass, e.ScopeType);
                        if (rowHandle != int.MinValue)
                            handles.Add(rowHandle);
                    }
                    this.SelectCells(tableView, handles, column);
                }
            }
        }

        /// <summary>
        /// Attempts to find  the row handle in the grid corrsponding to the model with the fiven name and scope type
        /// </summary>
        /// <param name="name"></param>
        /// <param name="groupType"></param>
        /// <returns>Row handle or int.MinValue if not found</returns>
        private int TryFindRowHandle(string name, bool isClass, ScopeGroupType? groupType)
        {
            // When a group type is given it must match as well; otherwise only the name and
            // IsClass count, and the first matching item wins. A missing match gives a null item,
            // which maps to int.MinValue. ViewModel must be non-null here, as the caller checks.
            var item = groupType.HasValue ? 
                ViewModel.Items.FirstOrDefault(x => x.Name == name && x.ScopeGroupData.GroupType == groupType && x.ConstraintsType.IsClass == isClass) :
                ViewModel.Items.FirstOrDefault(x => x.Name == name && x.ConstraintsType.IsClass == isClass);

            return FindRowHandleByRowObject(RootGrid, item);
        }

        private void NavigateToRuleHandler(object sender, NavigationToRuleEventArgs e)
        {
            // Reselects the row of the currently selected item in the column named by e.FieldName.
            // With no selected item, the handle passed on is int.MinValue.
            int rowHandle = FindRowHandleByRowObject(RootGrid, RootGrid.SelectedItem);
            RootGrid.UnselectAll();
            this.SelectCell((TableView)RootGrid.View, (int)rowHandle, RootGrid.Columns[e.FieldName]);
        }

        /// <summary>  
        /// Finds the row handle in the grid by comparing the row objects  
        /// </summary>  
        /// <param name="grid">GridControl</param>  
        /// <param name="row">Row object we want to find</param>  
        /// <returns> the row handle if found, otherwise DataControlBase.InvalidRowHandle</returns>  
        private int FindRowHandleByRowObject(GridControl grid, object row)
        {
            // Only rows 0 to VisibleRowCount - 1 are scanned, and they are compared by reference,
            // so a row object outside the visible rows gives int.MinValue. The visible index is
            // returned as the handle.
            if (row == null)
            {
                return int.MinValue;
            }

            for (int rowIndex = 0; rowIndex < grid.VisibleRowCount; rowIndex++)
            {
                if (grid.GetRow(rowIndex) == row)
                {
                    return rowIndex;
                }
            }

            return int.MinValue;
        }

        private void OnLinkedRuleChanged(object sender, LinkedRuleChangedEventArgs args)
        {
            // Moves the selection to the row holding args.Model while keeping the current column.
            // When the model is not among the visible rows, the selection is left as it was.
            if (RootGrid.View is TableView tableView)
            {
                for (int rowIndex = 0; rowIndex < RootGrid.VisibleRowCount; rowIndex++)
                {
                    if (RootGrid.GetRow(rowIndex) == args.Model)
                    {
                        var currentColumn = RootGrid.CurrentColumn;
                        RootGrid.UnselectAll();
                        this.SelectCell(tableView, rowIndex, currentColumn);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The grid is focused before the cell is selected. The focused-row refresh is queued on
        /// the dispatcher, so it runs after this call returns.
        /// </summary>
        private void SelectCell(TableView tableView, int rowHandle, ColumnBase currentColumn)
        {
            RootGrid.Focus();
            tableView.SelectCell(rowHandle, currentColumn as GridColumn);
            RootGrid.CurrentColumn = currentColumn as GridColumn;
            Dispatcher?.BeginInvoke(new Action(() => { RootGrid.RefreshFocusedRow(); }));
        }

        /// <summary>
        /// Works like SelectCell for several rows in one column. An empty list still focuses the
        /// grid and sets the current column.
        /// </summary>
        private void SelectCells(TableView tableView, IList<int> rowHandles, ColumnBase currentColumn)
        {
            RootGrid.Focus();
            foreach (var rowHandle in rowHandles)
            {
                tableView.SelectCell(rowHandle, currentColumn as GridColumn);
            }
            RootGrid.CurrentColumn = currentColumn as GridColumn;
            Dispatcher?.BeginInvoke(new Action(() => { RootGrid.RefreshFocusedRow(); }));
        }

        /// <summary>
        /// Keeps the grid's current item in step with its selected item.
        /// </summary>
        private void OnSelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            RootGrid.CurrentItem = RootGrid.SelectedItem;
        }
        
        private void OnGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Shift plus wheel scrolls sideways, with one LineLeft or LineRight call per unit of
            // Delta. A Delta of 120 gives 120 LineLeft calls, and -120 gives 120 LineRight calls.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                var scrollViewer = sender is GridControlEx
                        ? (ScrollViewer)(sender as GridControlEx).View.ScrollContentPresenter.TemplatedParent
                        : null;

                if (scrollViewer != null)
                {
                    var action = e.Delta > 0 ? new Action(() => scrollViewer.LineLeft()) : new Action(() => scrollViewer.LineRight());
                    for (var i = 0; i < Math.Abs(e.Delta); i++)
                    {
                        action();
                    }
                }

                // The event is marked handled even when no ScrollViewer was found, so Shift+wheel
                // never scrolls the grid vertically.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The Name column is made current first. The editor is opened at Render priority, so
        /// queued work of higher priority, such as data binding, is processed before it runs.
        /// </summary>
        private void AddingConstraint(object sender, EventArgs e)
        {
            RootGrid.CurrentColumn = RootGrid.Columns.GetColumnByFieldName(nameof(DesignConstraintModel.Name));
            Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(ShowEditor));
        }

        /// <summary>
        /// When the active editor is a ComboBoxEdit, its drop-down is opened as well.
        /// </summary>
        private void ShowEditor()
        {
            RootGrid.View.ShowEditor();
            (RootGrid.View.ActiveEditor as ComboBoxEdit)?.ShowPopup();
        }

        private void TableViewPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is TableView view))
                return;

            var hitInfo = view.CalcHitInfo(e.OriginalSource as DependencyObject);
            // A left click on a column header only makes that column current. Marking the event
            // handled stops the grid's own handling of that click.
            if (hitInfo.HitTest == TableViewHitTest.ColumnHeader && e.LeftButton == MouseButtonState.Pressed)
            {
                (view.Grid as GridControl).CurrentColumn = hitInfo.Column as GridColumn;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Columns are matched by their Tag, compared case-insensitively with the property name.
        /// The Name cell cannot be edited on an EmptyDesignConstraintModel row, and neither Name
        /// nor ConstraintSet can be edited on a DefaultDesignConstraintModel row.
        /// </summary>
        private void OnShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row is EmptyDesignConstraintModel && string.Equals(e.Column?.Tag?.ToString(), nameof(DesignConstraintModel.Name), StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
            }

            if (e.Row is DefaultDesignConstraintModel &&
                (string.Equals(e.Column?.Tag?.ToString(), nameof(DesignConstraintModel.Name), StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(e.Column?.Tag?.ToString(), nameof(DesignConstraintModel.ConstraintSet), StringComparison.OrdinalIgnoreCase)))
            {
                e.Cancel = true;
            }
        }
    }

}
