/*
 * Code-behind for a WPF control that lists column view models in a DevExpress grid, hides rows
 * whose source is switched off in its ColumnsFilter, removes rows by command and shows drop
 * markers while rows are dragged over it. Dependency properties expose display options for the
 * XAML to bind to. When ViewModel changes, the CollectionChanged subscription moves from the old
 * Items to the new one. Any change to the items or to the filter ends in
 * Filter.NotifyColumnsChanged or ColumnsGrid.RefreshData, so the visible rows are filtered again.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;

namespace Melnotro.BOM.Common.UI.Columns
{
    /// <summary>
    /// Interaction logic for ColumnsGridView.xaml
    /// </summary>
    public partial class ColumnsGridView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Built with a callback that reads the current ViewModel's Items on each call, so it
        /// follows ViewModel changes without being recreated.
        /// </summary>
        public ColumnsFilter Filter { get; }
        /// <summary>
        /// Removes the given row from ViewModel.Items and can run only while CanRemove is true.
        /// </summary>
        public ICommand<object> RemoveItemCommand { get; }

        #region Dependency Properties

        /// <summary>
        /// A change of this property rewires collection-change handling through ViewModelChanged.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            nameof(ViewModel),
            typeof(IColumnsListViewModel),
            typeof(ColumnsGridView),
            new PropertyMetadata(ViewModelChanged));

        public static readonly DependencyProperty ShowAddDeleteButtonsProperty = DependencyProperty.Register(
            nameof(ShowAddDeleteButtons),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ShowColumnHeadersProperty = DependencyProperty.Register(
            nameof(ShowColumnHeaders),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(true));

        public static readonly DependencyProperty GridHeaderProperty = DependencyProperty.Register(
            nameof(GridHeader),
            typeof(string),
            typeof(ColumnsGridView),
            new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty CanDragProperty = DependencyProperty.Register(
            nameof(CanDrag),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(false));

        public static readonly DependencyProperty CanDropProperty = DependencyProperty.Register(
            nameof(CanDrop),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(false));

        public static readonly DependencyProperty CanRemoveProperty = DependencyProperty.Register(
            nameof(CanRemove),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(false));

        public static readonly DependencyProperty ShowSourceBasedFiltersProperty = DependencyProperty.Register(
            nameof(ShowSourceBasedFilters),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(true));

        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register(
            nameof(SearchString),
            typeof(string),
            typeof(ColumnsGridView),
            new PropertyMetadata(null));

        public static readonly DependencyProperty EmptyContentProperty = DependencyProperty.Register(
            nameof(EmptyContent),
            typeof(string),
            typeof(ColumnsGridView),
            new PropertyMetadata(null));

        public static readonly DependencyProperty ShowVisibilityColumnProperty = DependencyProperty.Register(
            nameof(ShowVisibilityColumn),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ShowControlFooterProperty = DependencyProperty.Register(
            nameof(ShowControlFooter),
            typeof(bool),
            typeof(ColumnsGridView),
            new PropertyMetadata(true));

        public bool CanDrag
        {
            get => (bool)GetValue(CanDragProperty);
            set => SetValue(CanDragProperty, value);
        }

        public bool CanDrop
        {
            get => (bool)GetValue(CanDropProperty);
            set => SetValue(CanDropProperty, value);
        }

        public bool CanRemove
        {
            get => (bool)GetValue(CanRemoveProperty);
            set => SetValue(CanRemoveProperty, value);
        }

        public bool ShowVisibilityColumn
        {
            get => (bool)GetValue(ShowVisibilityColumnProperty);
            set => SetValue(ShowVisibilityColumnProperty, value);
        }

        public string EmptyContent
        {
            get => (string)GetValue(EmptyContentProperty);
            set => SetValue(EmptyContentProperty, value);
        }

        public string SearchString
        {
            get => (string)GetValue(SearchStringProperty);
            set => SetValue(SearchStringProperty, value);
        }

        public IColumnsListViewModel ViewModel
        {
            get => (IColumnsListViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public bool ShowAddDeleteButtons
        {
            get => (bool)GetValue(ShowAddDeleteButtonsProperty);
            set => SetValue(ShowAddDeleteButtonsProperty, value);
        }

        public bool ShowSourceBasedFilters
        {
            get => (bool)GetValue(ShowSourceBasedFiltersProperty);
            set => SetValue(ShowSourceBasedFiltersProperty, value);
        }

        public string GridHeader
        {
            get => (string)GetValue(GridHeaderProperty);
            set => SetValue(GridHeaderProperty, value);
        }

        public bool ShowColumnHeaders
        {
            get => (bool)GetValue(ShowColumnHeadersProperty);
            set => SetValue(ShowColumnHeadersProperty, value);
        }

        public bool ShowControlFooter
        {
            get => (bool)GetValue(ShowControlFooterProperty);
            set => SetValue(ShowControlFooterProperty, value);
        }

        #endregion

        private static void ViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColumnsGridView)d).OnViewModelChanged(e);
        }

        private void OnViewModelChanged(DependencyPropertyChangedEventArgs e)
        {
            // The old Items are unsubscribed first, so a replaced view model no longer triggers
            // refreshes here. Items that do not implement INotifyCollectionChanged are not
            // subscribed, and later edits to them go unnoticed.
            if ((e.OldValue as IColumnsListViewModel)?.Items is INotifyCollectionChanged existingItems)
                existingItems.CollectionChanged -= ViewModelItemsChanged;

            if ((e.NewValue as IColumnsListViewModel)?.Items is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += ViewModelItemsChanged;

            // This runs even when the new view model is null, so the source toggles are rebuilt
            // from an empty column list.
            Filter.NotifyColumnsChanged();
        }

        private void ViewModelItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Filter.NotifyColumnsChanged();
        }

        public ColumnsGridView()
        {
            // Falls back to an empty sequence while no view model is set, so the filter is never
            // handed null.
            Filter = new ColumnsFilter(()=> ViewModel?.Items ?? Enumerable.Empty<IColumnViewModel>());

            // Any change to the hidden sources or to the column set makes the grid run its custom
            // row filter again.
            Filter.Changed += (a,c) =>
            {
                ColumnsGrid.RefreshData();
            };

            RemoveItemCommand = new DelegateCommand<object>(
                (object row) =>
                {
                    // The row is cast to IColumnViewModel, so an object of any other type throws
                    // here.
                    ViewModel.Items.Remove((IColumnViewModel)row);
                },
                (object row) =>
                {
                    return CanRemove;
                }
            );

            // Filter and RemoveItemCommand are get-only and raise no change notification, so they
            // are assigned before InitializeComponent creates the XAML that reads them.
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void GridView_OnShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // Asks the row's view model whether this field may be edited. A false answer cancels
            // opening the editor for that cell.
            var model = (IColumnViewModel)e.Row;
            if (!model.AllowEditingProperty(e.Column.FieldName))
                e.Cancel = true;
        }

        private void ColumnsGrid_OnCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var index = e.ListSourceRowIndex;
            // An index past the end of Items is left to the grid's default filtering. For example,
            // with 3 items, index 3 is greater than 2 and the method returns. With no view model
            // the comparison against null is false, and the null check below returns instead.
            if (index > ViewModel?.Items.Count() - 1)
                return;

            var column = ViewModel?.Items[e.ListSourceRowIndex];
            if (column == null)
                return;

            // Only rejected rows are marked as handled, and accepted rows go on to the grid's own
            // filtering.
            if (!Filter.Accepts(column))
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        private void GridOnDragOver(object sender, GridDragOverEventArgs e)
        {
            if (!e.Manager.AllowDrop) 
                return;

            // Dragged rows that are already in this list make the drop disallowed, so existing
            // columns cannot be dropped into it again.
            var impossibleRows = ViewModel.Items.Any(item => e.DraggedRows.Contains(item));
            if (impossibleRows)
            {
                e.AllowDrop = false;
                e.Handled = true;
                return;
            }

            // Dropping onto empty space returns here, leaving both the marker and AllowDrop as
            // they were.
            if (e.TargetRow == null)
                return;

            // Only row controls currently in the visual tree are collected, so just rendered rows
            // can get a marker, and the target is matched through RowData.Row.
            var rows = LayoutTreeHelper.GetVisualChildren(ColumnsGrid).Where(x => x is RowControl).Cast<RowControl>().ToList();
            if (!rows.Any())
                return;

            var row = e.TargetRow != null
                ? rows.FirstOrDefault(rr => e.TargetRow.Equals((rr.DataContext as RowData).Row))
                : rows.Last();

            ShowDropMarker(row, e);
        }

        /// <summary>
        /// Any marker from an earlier drag-over is hidden first, so at most one shows, and a null
        /// row from an unrendered target leaves it hidden.
        /// </summary>
        private void ShowDropMarker(RowControl row, GridDragOverEventArgs e)
        {
            DragDropManager.HideDropMarkerPublic();

            if (row == null)
                return;

            // InsertRowsBefore draws the marker at the row's top edge, and every other drop type
            // draws it at the bottom edge.
            DragDropManager.ShowDropMarker(row, e.DropTargetType == DropTargetType.InsertRowsBefore
                ? TableDragIndicatorPosition.Top
                : TableDragIndicatorPosition.Bottom);
        }
    }
}
