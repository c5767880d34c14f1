// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using DevExpress.Data;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Grid {
    /// <summary>
    /// What grid and tree list share: the items they show in rows, the columns, the selection and the
    /// current row. A row handle is a row's place in the shown (sorted) order; a list-source index is
    /// the item's place in ItemsSource.
    /// </summary>
    [ContentProperty("Columns")]
    public abstract class DataControlBase : Control {
        public const int InvalidRowHandle = int.MinValue + 1;

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new FrameworkPropertyMetadata(null, (d, e) => ((DataControlBase)d).OnItemsSourceChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(DataControlBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).CurrentItemChanged?.Invoke(d, new CurrentItemChangedEventArgs(e.OldValue, e.NewValue))));
        public static readonly DependencyProperty CurrentColumnProperty = DependencyProperty.Register("CurrentColumn", typeof(ColumnBase), typeof(DataControlBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(MultiSelectMode), typeof(DataControlBase), new FrameworkPropertyMetadata(MultiSelectMode.None));
        public static readonly DependencyProperty ClipboardCopyModeProperty = DependencyProperty.Register("ClipboardCopyMode", typeof(ClipboardCopyMode), typeof(DataControlBase), new FrameworkPropertyMetadata(ClipboardCopyMode.Default));
        public static readonly DependencyProperty BandsSourceProperty = DependencyProperty.Register("BandsSource", typeof(IEnumerable), typeof(DataControlBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty EnableSmartColumnsGenerationProperty = DependencyProperty.Register("EnableSmartColumnsGeneration", typeof(bool), typeof(DataControlBase), new FrameworkPropertyMetadata(false));

        private readonly List<object> items = new List<object>();
        private List<int> order = new List<int>();
        private int updateLocks;
        private int selectionLocks;
        private bool selectionChangedWhileLocked;

        protected DataControlBase() {
            Columns = new GridColumnCollection();
            Columns.CollectionChanged += (s, e) => {
                if (e.NewItems != null) foreach (ColumnBase c in e.NewItems) c.OwnerControl = this;
                if (e.OldItems != null) foreach (ColumnBase c in e.OldItems) c.OwnerControl = null;
                viewCore?.UpdateVisibleColumns();
                RefreshData();
            };
            Bands = new GridControlBandCollection();
            SelectedItems = new ObservableCollection<object>();
            SortInfo = new SortInfoCollection();
            SortInfo.CollectionChanged += (s, e) => {
                viewCore?.OnStartSorting();
                RefreshData();
            };
        }
        /// <summary>The sort steps; when empty, the columns' own SortOrder sorts the rows.</summary>
        public SortInfoCollection SortInfo { get; }

        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        public IList SelectedItems { get { return (IList)GetValue(SelectedItemsProperty); } set { SetValue(SelectedItemsProperty, value); } }
        public object CurrentItem { get { return GetValue(CurrentItemProperty); } set { SetValue(CurrentItemProperty, value); } }
        public ColumnBase CurrentColumn { get { return (ColumnBase)GetValue(CurrentColumnProperty); } set { SetValue(CurrentColumnProperty, value); } }
        public MultiSelectMode SelectionMode { get { return (MultiSelectMode)GetValue(SelectionModeProperty); } set { SetValue(SelectionModeProperty, value); } }
        public ClipboardCopyMode ClipboardCopyMode { get { return (ClipboardCopyMode)GetValue(ClipboardCopyModeProperty); } set { SetValue(ClipboardCopyModeProperty, value); } }
        public IEnumerable BandsSource { get { return (IEnumerable)GetValue(BandsSourceProperty); } set { SetValue(BandsSourceProperty, value); } }
        public bool EnableSmartColumnsGeneration { get { return (bool)GetValue(EnableSmartColumnsGenerationProperty); } set { SetValue(EnableSmartColumnsGenerationProperty, value); } }
        public GridColumnCollection Columns { get; }
        public GridControlBandCollection Bands { get; }
        /// <summary>The number of rows shown.</summary>
        public int VisibleRowCount { get { return order.Count; } }

        public event ItemsSourceChangedEventHandler ItemsSourceChanged;
        public event SelectedItemChangedEventHandler SelectedItemChanged;
        public event CurrentItemChangedEventHandler CurrentItemChanged;
        public event GridSelectionChangedEventHandler SelectionChanged;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event GridColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event PastingFromClipboardEventHandler PastingFromClipboard;
        public event EventHandler<CopyingToClipboardEventArgs> CopyingToClipboard;
        /// <summary>Raised after the rows were sorted again.</summary>
        public event RoutedEventHandler EndSorting;
        /// <summary>The focused row of the view, and the value of its focused cell.</summary>
        public object GetFocusedRow() { return ViewCoreInternal?.FocusedRow; }
        public object GetFocusedValue() { return ViewCoreInternal?.GetFocusedValue(); }

        /// <summary>The view the rows show in; setting it ties the view to this control and gives it the columns and rows.</summary>
        protected DataViewBase ViewCore {
            get { return viewCore; }
            set {
                if (viewCore != null) viewCore.DataControl = null;
                viewCore = value;
                if (value != null) {
                    value.DataControl = this;
                    value.UpdateVisibleColumns();
                    value.OnRowsRefreshed();
                }
            }
        }
        private DataViewBase viewCore;
        internal DataViewBase ViewCoreInternal { get { return viewCore; } }

        /// <summary>Stops refreshing rows until <see cref="EndDataUpdate"/>.</summary>
        public void BeginDataUpdate() { updateLocks++; }
        public void EndDataUpdate() {
            if (updateLocks > 0 && --updateLocks == 0) RefreshData();
        }

        /// <summary>Reads the items source again, leaves out the rows the filter hides and sorts the rest by the columns' sort order.</summary>
        public virtual void RefreshData() {
            if (updateLocks > 0) return;
            items.Clear();
            if (ItemsSource is IEnumerable source) foreach (var item in source) items.Add(item);
            var indices = Enumerable.Range(0, items.Count).Where(i => IsRowVisible(i) && MatchesSearch(i)).ToList();
            var sorted = SortInfo.Count > 0
                ? SortInfo.Select(i => Tuple.Create((ColumnBase)(Columns[i.FieldName] ?? new GridColumn { FieldName = i.FieldName }), i.SortOrder == ListSortDirection.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending)).ToList()
                : Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).Select(c => Tuple.Create((ColumnBase)c, c.SortOrder)).ToList();
            if (sorted.Count > 0) {
                // Equal rows keep their source order.
                indices.Sort((a, b) => {
                    foreach (var step in sorted) {
                        var r = CompareRows(step.Item1, step.Item2, a, b);
                        if (r != 0) return step.Item2 == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
            }
            order = indices;
            viewCore?.OnRowsRefreshed();
            if (sorted.Count > 0) EndSorting?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>The shown rows' items, in the order shown (what the filter and the view's search string leave).</summary>
        public IList VisibleItems { get { return order.Select(i => items[i]).ToList(); } }

        /// <summary>Whether a column's value of the row contains the view's search string (any case); all rows when there is none.</summary>
        private bool MatchesSearch(int listSourceRowIndex) {
            var search = viewCore?.SearchString;
            return string.IsNullOrEmpty(search) || Columns.Any(c => GetListSourceValue(listSourceRowIndex, c)?.ToString().IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        /// <summary>Whether the row at the list-source index is shown; the stand-in's own filtering hides none.</summary>
        internal virtual bool IsRowVisible(int listSourceRowIndex) { return true; }

        /// <summary>The item at the list-source index, or null out of range.</summary>
        internal object GetListSourceRow(int listSourceRowIndex) { return listSourceRowIndex >= 0 && listSourceRowIndex < items.Count ? items[listSourceRowIndex] : null; }

        private int CompareRows(ColumnBase column, ColumnSortOrder sortOrder, int index1, int index2) {
            var value1 = GetListSourceValue(index1, column);
            var value2 = GetListSourceValue(index2, column);
            if (column.SortMode == DevExpress.Data.ColumnSortMode.Custom && CustomColumnSort != null) {
                var args = new CustomColumnSortEventArgs(column, index1, index2, value1, value2, sortOrder) { Source = this as GridControl, Row1 = GetListSourceRow(index1), Row2 = GetListSourceRow(index2) };
                CustomColumnSort(this, args);
                if (args.Handled) return args.Result;
            }
            if (value1 == null) return value2 == null ? 0 : -1;
            if (value2 == null) return 1;
            return value1 is IComparable c && value1.GetType() == value2.GetType() ? c.CompareTo(value2) : string.Compare(value1.ToString(), value2.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Sorts the rows by the column, before any other sorting.</summary>
        public void SortBy(ColumnBase column, ColumnSortOrder sortOrder) {
            viewCore?.OnStartSorting();
            foreach (var c in Columns) if (c.SortIndex >= 0) c.SortIndex++;
            column.SortOrder = sortOrder;
            column.SortIndex = 0;
            if (SortInfo.Count > 0) {
                var i = SortInfo.FindIndex(x => x.FieldName == column.FieldName);
                if (i >= 0) SortInfo.RemoveAt(i);
                if (sortOrder != ColumnSortOrder.None) SortInfo.Insert(0, new GridSortInfo(column.FieldName, sortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending));
            }
            RefreshData();
        }
        /// <summary>Sorts the rows by the column at the given place among the sorting columns.</summary>
        public void SortBy(ColumnBase column, ColumnSortOrder sortOrder, int sortIndex) {
            column.SortOrder = sortOrder;
            column.SortIndex = sortIndex;
            RefreshData();
        }
        public void SortBy(ColumnBase column) { SortBy(column, ColumnSortOrder.Ascending); }
        public void SortBy(string fieldName) { SortBy(Columns[fieldName]); }
        public void ClearSorting() {
            viewCore?.OnStartSorting();
            foreach (var c in Columns) {
                c.SortOrder = ColumnSortOrder.None;
                c.SortIndex = -1;
            }
            SortInfo.Clear();
            RefreshData();
        }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < order.Count; }
        /// <summary>The stand-in groups no rows, so no handle is a group row's.</summary>
        public bool IsGroupRowHandle(int rowHandle) { return false; }
        public int GetRowHandleByVisibleIndex(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : InvalidRowHandle; }
        public int GetRowVisibleIndexByHandle(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetRowHandleByListIndex(int listSourceRowIndex) { var i = order.IndexOf(listSourceRowIndex); return i < 0 ? InvalidRowHandle : i; }
        public int GetRowLevelByRowHandle(int rowHandle) { return 0; }
        public int GetChildRowCount(int rowHandle) { return 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex) { return InvalidRowHandle; }
        public object GetGroupRowValue(int rowHandle) { return null; }
        public bool ExpandGroupRow(int rowHandle) { return false; }
        public bool CollapseGroupRow(int rowHandle) { return false; }
        public bool IsGroupRowExpanded(int rowHandle) { return false; }

        /// <summary>The item of the row, or null for a handle out of range.</summary>
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? items[order[rowHandle]] : null; }
        public int FindRow(object item) { var i = items.IndexOf(item); return i < 0 ? InvalidRowHandle : order.IndexOf(i); }

        public object GetCellValue(int rowHandle, string fieldName) { return GetCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }); }
        public object GetCellValue(int rowHandle, ColumnBase column) { return IsValidRowHandle(rowHandle) ? GetListSourceValue(order[rowHandle], column) : null; }
        public void SetCellValue(int rowHandle, string fieldName, object value) { SetCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value); }
        public void SetCellValue(int rowHandle, ColumnBase column, object value) {
            if (!IsValidRowHandle(rowHandle)) return;
            var index = order[rowHandle];
            var property = FindProperty(items[index], column.FieldName);
            if (property != null && property.CanWrite) property.SetValue(items[index], ConvertTo(value, property.PropertyType), null);
            else CustomUnboundColumnData?.Invoke(this, new GridColumnDataEventArgs(column, index, false, value));
        }

        /// <summary>The value of the column for the item at the list-source index: its field, else the unbound-data handler's.</summary>
        protected object GetListSourceValue(int listSourceRowIndex, ColumnBase column) {
            var item = items[listSourceRowIndex];
            var property = FindProperty(item, column.FieldName);
            if (property != null) return property.GetValue(item, null);
            if (item is IDictionary dictionary && column.FieldName != null && dictionary.Contains(column.FieldName)) return dictionary[column.FieldName];
            var args = new GridColumnDataEventArgs(column, listSourceRowIndex, true, null);
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        /// <summary>The text a cell shows: its value's text, or the display-text handler's.</summary>
        internal string GetCellDisplayText(int rowHandle, ColumnBase column) {
            var value = GetCellValue(rowHandle, column);
            var args = new CustomColumnDisplayTextEventArgs(column, rowHandle, (IsValidRowHandle(rowHandle) ? order[rowHandle] : -1), value, value?.ToString() ?? string.Empty);
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        private static PropertyInfo FindProperty(object item, string fieldName) {
            if (item == null || string.IsNullOrEmpty(fieldName) || fieldName.Contains(".")) return null;
            return item.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
        }

        private static object ConvertTo(object value, Type type) {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            var converter = TypeDescriptor.GetConverter(target);
            return converter.CanConvertFrom(value.GetType()) ? converter.ConvertFrom(value) : Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>The handles of the selected rows, in shown order (the focused row when nothing is selected).</summary>
        public int[] GetSelectedRowHandles() {
            var selected = SelectedItems != null && SelectedItems.Count > 0 ? SelectedItems.Cast<object>() : SelectedItem != null ? new[] { SelectedItem } : Enumerable.Empty<object>();
            return selected.Select(FindRow).Where(h => h != InvalidRowHandle).OrderBy(h => h).ToArray();
        }
        public void SelectItem(int rowHandle) {
            var item = GetRow(rowHandle);
            if (item == null || SelectedItems == null || SelectedItems.Contains(item)) return;
            SelectedItems.Add(item);
            if (SelectedItem == null) SelectedItem = item;
            RaiseSelectionChanged(new GridSelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
        }
        public void UnselectItem(int rowHandle) {
            var item = GetRow(rowHandle);
            if (item == null || SelectedItems == null || !SelectedItems.Contains(item)) return;
            SelectedItems.Remove(item);
            if (Equals(SelectedItem, item)) SelectedItem = SelectedItems.Count > 0 ? SelectedItems[0] : null;
            RaiseSelectionChanged(new GridSelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
        }
        public void SelectAll() {
            if (SelectedItems == null) return;
            SelectedItems.Clear();
            for (var h = 0; h < order.Count; h++) SelectedItems.Add(GetRow(h));
            RaiseSelectionChanged(new GridSelectionChangedEventArgs(CollectionChangeAction.Refresh, InvalidRowHandle));
        }
        public void UnselectAll() {
            viewCore?.ClearSelectedCells();
            SelectedItems?.Clear();
            SelectedItem = null;
            RaiseSelectionChanged(new GridSelectionChangedEventArgs(CollectionChangeAction.Refresh, InvalidRowHandle));
        }

        /// <summary>Raises SelectionChanged, or, while selection is locked, keeps one Refresh for the unlock.</summary>
        private void RaiseSelectionChanged(GridSelectionChangedEventArgs e) {
            if (selectionLocks > 0) {
                selectionChangedWhileLocked = true;
                return;
            }
            SelectionChanged?.Invoke(this, e);
        }
        internal void LockSelection() { selectionLocks++; }
        /// <summary>Ends one lock; when the last ends after changes, SelectionChanged is raised once.</summary>
        internal void UnlockSelection() {
            if (selectionLocks == 0 || --selectionLocks > 0 || !selectionChangedWhileLocked) return;
            selectionChangedWhileLocked = false;
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(CollectionChangeAction.Refresh, InvalidRowHandle));
        }

        /// <summary>Copies the focused value's text, unless a CopyingToClipboard handler did the copy.</summary>
        public void CopyToClipboard() {
            var args = new CopyingToClipboardEventArgs();
            CopyingToClipboard?.Invoke(this, args);
            if (!args.Handled && ViewCoreInternal?.GetFocusedValue() is object value) System.Windows.Clipboard.SetText(value.ToString());
        }

        /// <summary>Raises the paste event; true when a handler did the paste.</summary>
        internal bool RaisePastingFromClipboard() {
            var args = new PastingFromClipboardEventArgs();
            PastingFromClipboard?.Invoke(this, args);
            return args.Handled;
        }

        private void OnItemsSourceChanged(object oldValue, object newValue) {
            if (oldValue is INotifyCollectionChanged oldCollection) oldCollection.CollectionChanged -= OnSourceCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection) newCollection.CollectionChanged += OnSourceCollectionChanged;
            RefreshData();
            ItemsSourceChanged?.Invoke(this, new ItemsSourceChangedEventArgs(oldValue, newValue));
        }
        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { RefreshData(); }
        private void OnSelectedItemChanged(object oldValue, object newValue) {
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldValue, newValue));
            if (CurrentItem != newValue) CurrentItem = newValue;
        }
    }

    /// <summary>A grid: rows of items, columns of their fields, shown by its <see cref="View"/>.</summary>
    public class GridControl : DataControlBase {
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl), new FrameworkPropertyMetadata(null, (d, e) => ((GridControl)d).ViewCore = (DataViewBase)e.NewValue));
        public static readonly DependencyProperty AutoExpandAllGroupsProperty = DependencyProperty.Register("AutoExpandAllGroups", typeof(bool), typeof(GridControl), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register("AutoGenerateColumns", typeof(AutoGenerateColumnsMode), typeof(GridControl), new FrameworkPropertyMetadata(AutoGenerateColumnsMode.None, (d, e) => ((GridControl)d).RefreshData()));
        private readonly HashSet<int> expandedMasterRows = new HashSet<int>();
        private bool generatingColumns;

        public GridControl() {
            View = new TableView();
        }
        public DataViewBase View { get { return (DataViewBase)GetValue(ViewProperty); } set { SetValue(ViewProperty, value); } }
        public bool AutoExpandAllGroups { get { return (bool)GetValue(AutoExpandAllGroupsProperty); } set { SetValue(AutoExpandAllGroupsProperty, value); } }
        /// <summary>With AddNew, each refresh adds a column for every public property of the items that no column shows yet.</summary>
        public AutoGenerateColumnsMode AutoGenerateColumns { get { return (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); } set { SetValue(AutoGenerateColumnsProperty, value); } }
        /// <summary>The stand-in groups no rows.</summary>
        public int GroupCount { get { return 0; } }
        /// <summary>Marks the column as the next one the grid groups by (the stand-in shows no group rows).</summary>
        public void GroupBy(GridColumn column, bool descending) {
            var next = 0;
            foreach (var c in Columns) if (c.GroupIndex >= next) next = c.GroupIndex + 1;
            column.GroupIndex = next;
            column.SortOrder = descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        }
        public void ClearGrouping() { foreach (var c in Columns) c.GroupIndex = -1; }
        public void UngroupBy(GridColumn column) { column.GroupIndex = -1; }
        /// <summary>With no group rows there is nothing to expand.</summary>
        public void ExpandAllGroups() { }
        /// <summary>Reads the rows' values again.</summary>
        public void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) RefreshData(); }
        public ObservableCollection<DataControlDetailDescriptor> DetailDescriptors { get; } = new ObservableCollection<DataControlDetailDescriptor>();

        public event RowEventHandler MasterRowExpanded;
        public event RowEventHandler MasterRowCollapsed;
        /// <summary>Asked for each row of the items source on refresh; a handler that sets Handled decides by Visible.</summary>
        public event RowFilterEventHandler CustomRowFilter;

        /// <summary>The item at the place in ItemsSource, whatever the sort; null out of range.</summary>
        public object GetRowByListIndex(int listSourceRowIndex) { return GetListSourceRow(listSourceRowIndex); }
        /// <summary>The value of the field in the view's focused row, or null when no row is focused.</summary>
        public object GetFocusedRowCellValue(string fieldName) { return GetCellValue(View != null ? View.FocusedRowHandle : InvalidRowHandle, fieldName); }

        /// <summary>Holds back SelectionChanged until the matching <see cref="EndSelection"/>, which raises it once if the selection changed.</summary>
        public void BeginSelection() { LockSelection(); }
        public void EndSelection() { UnlockSelection(); }

        internal override bool IsRowVisible(int listSourceRowIndex) {
            if (CustomRowFilter == null) return true;
            var args = new RowFilterEventArgs(listSourceRowIndex);
            CustomRowFilter(this, args);
            return !args.Handled || args.Visible;
        }

        public bool IsMasterRowExpanded(int rowHandle) { return expandedMasterRows.Contains(rowHandle); }
        public bool IsMasterRowExpanded(int rowHandle, DataControlDetailDescriptor descriptor) { return IsMasterRowExpanded(rowHandle); }
        public void ExpandMasterRow(int rowHandle) {
            if (IsValidRowHandle(rowHandle) && expandedMasterRows.Add(rowHandle)) MasterRowExpanded?.Invoke(this, new RowEventArgs(rowHandle, GetRow(rowHandle)));
        }
        public void ExpandMasterRow(int rowHandle, DataControlDetailDescriptor descriptor) { ExpandMasterRow(rowHandle); }
        /// <summary>Expands or collapses the row's details, raising MasterRowExpanded or MasterRowCollapsed when the state changes.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand) {
            if (expand) ExpandMasterRow(rowHandle);
            else if (expandedMasterRows.Remove(rowHandle)) MasterRowCollapsed?.Invoke(this, new RowEventArgs(rowHandle, GetRow(rowHandle)));
        }
        public override void RefreshData() {
            expandedMasterRows?.Clear();
            if (AddGeneratedColumns()) return;
            base.RefreshData();
        }

        /// <summary>With AutoGenerateColumns AddNew, adds the missing columns; true when it added any (adding refreshed the rows).</summary>
        private bool AddGeneratedColumns() {
            if (generatingColumns || AutoGenerateColumns != AutoGenerateColumnsMode.AddNew || !(ItemsSource is IEnumerable source)) return false;
            var itemType = source.GetType().GetInterfaces().Concat(new[] { source.GetType() })
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).Select(t => t.GetGenericArguments()[0]).FirstOrDefault(t => t != typeof(object))
                ?? source.Cast<object>().FirstOrDefault(i => i != null)?.GetType();
            if (itemType == null) return false;
            var missing = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && Columns[p.Name] == null).ToList();
            if (missing.Count == 0) return false;
            generatingColumns = true;
            BeginDataUpdate();
            try {
                foreach (var p in missing) Columns.Add(new GridColumn { FieldName = p.Name, Header = p.Name, FieldType = p.PropertyType });
            } finally {
                generatingColumns = false;
                EndDataUpdate();
            }
            return true;
        }
    }

    /// <summary>A detail shown under a master row of a grid.</summary>
    public class DataControlDetailDescriptor : FrameworkContentElement {
        public DataControlBase DataControl { get; set; }
    }

    /// <summary>A tree list: the rows as nodes of a tree, shown by its <see cref="View"/>.</summary>
    public class TreeListControl : DataControlBase {
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(TreeListView), typeof(TreeListControl), new FrameworkPropertyMetadata(null, (d, e) => ((TreeListControl)d).ViewCore = (DataViewBase)e.NewValue));
        public TreeListControl() {
            View = new TreeListView();
        }
        public TreeListView View { get { return (TreeListView)GetValue(ViewProperty); } set { SetValue(ViewProperty, value); } }
    }
}
