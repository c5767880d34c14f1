// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Generic;
using DevExpress.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid.Native;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid {
    /// <summary>
    /// What grid views share: the focused row, editing of cells with its events and validation,
    /// the visible columns. Editing goes through <see cref="ShowEditor"/> and <see cref="PostEditor"/>.
    /// </summary>
    public abstract class DataViewBase : Control {
        public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register("FocusedRowHandle", typeof(int), typeof(DataViewBase), new FrameworkPropertyMetadata(DataControlBase.InvalidRowHandle, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataViewBase)d).OnFocusedRowHandleChanged((int)e.OldValue, (int)e.NewValue),
            (d, value) => ((DataViewBase)d).CanChangeFocusedRow((int)value) ? value : ((DataViewBase)d).FocusedRowHandle));
        public static readonly DependencyProperty NavigationStyleProperty = DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(DataViewBase), new FrameworkPropertyMetadata(GridViewNavigationStyle.Row));
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(DataViewBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty AllowPerPixelScrollingProperty = DependencyProperty.Register("AllowPerPixelScrolling", typeof(bool), typeof(DataViewBase), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty VisibleColumnsProperty = DependencyProperty.Register("VisibleColumns", typeof(IList<GridColumn>), typeof(DataViewBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register("SearchString", typeof(string), typeof(DataViewBase), new FrameworkPropertyMetadata(null, (d, e) => ((DataViewBase)d).DataControl?.RefreshData()));
        public static readonly DependencyProperty EditorShowModeProperty = DependencyProperty.Register("EditorShowMode", typeof(EditorShowMode), typeof(DataViewBase), new FrameworkPropertyMetadata(EditorShowMode.Default));
        private object editorValue;
        private bool editorOpen;
        private DataControlBase dataControl;

        /// <summary>The text the shown rows contain in one of their columns (none: all rows show).</summary>
        public string SearchString { get { return (string)GetValue(SearchStringProperty); } set { SetValue(SearchStringProperty, value); } }
        /// <summary>The grid or tree list this view shows; the view makes its behaviour when it first joins one.</summary>
        public DataControlBase DataControl {
            get { return dataControl; }
            internal set {
                dataControl = value;
                if (value != null && ViewBehavior == null) ViewBehavior = CreateViewBehavior();
            }
        }
        /// <summary>What the view does in answer to the user, made by <see cref="CreateViewBehavior"/>.</summary>
        internal DataViewBehavior ViewBehavior { get; private set; }
        /// <summary>The grid of this view (null for a tree list's view).</summary>
        public GridControl Grid { get { return DataControl as GridControl; } }
        /// <summary>The row whose item the element under the mouse shows, or an invalid handle.</summary>
        public int GetRowHandleByMouseEventArgs(System.Windows.Input.MouseEventArgs e) {
            var item = (e?.OriginalSource as FrameworkElement)?.DataContext;
            return item == null || DataControl == null ? DataControlBase.InvalidRowHandle : DataControl.FindRow(item);
        }
        public int FocusedRowHandle { get { return (int)GetValue(FocusedRowHandleProperty); } set { SetValue(FocusedRowHandleProperty, value); } }
        /// <summary>Focuses the row of that handle.</summary>
        public void MoveFocusedRow(int rowHandle) { FocusedRowHandle = rowHandle; }
        /// <summary>Whether the view's edit form is shown.</summary>
        public bool IsEditFormVisible { get; protected set; }
        /// <summary>Whether the focus may move to the row; a view that refuses keeps the focused row.</summary>
        protected virtual bool CanChangeFocusedRow(int rowHandle) { return true; }
        public GridViewNavigationStyle NavigationStyle { get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); } set { SetValue(NavigationStyleProperty, value); } }
        public bool AllowEditing { get { return (bool)GetValue(AllowEditingProperty); } set { SetValue(AllowEditingProperty, value); } }
        public bool AllowPerPixelScrolling { get { return (bool)GetValue(AllowPerPixelScrollingProperty); } set { SetValue(AllowPerPixelScrollingProperty, value); } }
        /// <summary>When a click opens a cell's editor (the stand-in opens editors through <see cref="ShowEditor()"/> only).</summary>
        public EditorShowMode EditorShowMode { get { return (EditorShowMode)GetValue(EditorShowModeProperty); } set { SetValue(EditorShowModeProperty, value); } }
        /// <summary>The columns shown, in visible-index order, as <see cref="SetVisibleColumns"/> last set them.</summary>
        public IList<GridColumn> VisibleColumns {
            get { return (IList<GridColumn>)GetValue(VisibleColumnsProperty) ?? new List<GridColumn>(); }
        }
        /// <summary>The element of the view's template that shows the scrolled rows (its templated parent is the scroll viewer), or null before the template is applied.</summary>
        public ScrollContentPresenter ScrollContentPresenter { get { return FindDescendant<ScrollContentPresenter>(this); } }
        private static T FindDescendant<T>(DependencyObject parent) where T : DependencyObject {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++) {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindDescendant<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Sets the column's width to the widest text among its header and cells.</summary>
        public void BestFitColumn(GridColumn column) {
            if (column == null || DataControl == null) return;
            var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            double Measure(string text) {
                return new FormattedText(text ?? string.Empty, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, FontSize, Brushes.Black, 1.0).WidthIncludingTrailingWhitespace;
            }
            var width = Measure(column.Header?.ToString());
            for (var h = 0; h < DataControl.VisibleRowCount; h++) width = System.Math.Max(width, Measure(DataControl.GetCellDisplayText(h, column)));
            column.Width = new GridColumnWidth(System.Math.Ceiling(width) + 12);
        }
        public void BestFitColumns() { foreach (var c in VisibleColumns) BestFitColumn(c); }

        /// <summary>Works out the shown columns (visible ones, in visible-index order) and hands them to <see cref="SetVisibleColumns"/>.</summary>
        internal void UpdateVisibleColumns() {
            var columns = DataControl == null ? new List<ColumnBase>() : DataControl.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).Cast<ColumnBase>().ToList();
            SetVisibleColumns(columns);
        }
        /// <summary>Stores the shown columns; VisibleColumnsProperty changes only when the list differs.</summary>
        protected virtual void SetVisibleColumns(IList<ColumnBase> columns) {
            var list = columns.OfType<GridColumn>().ToList();
            if (!list.SequenceEqual(VisibleColumns)) SetValue(VisibleColumnsProperty, list);
        }

        /// <summary>Makes the behaviour object of the view; derived views return their own.</summary>
        protected virtual DataViewBehavior CreateViewBehavior() { return new DataViewBehavior(this); }

        /// <summary>Called after the grid has refreshed its rows.</summary>
        internal virtual void OnRowsRefreshed() {
        }
        /// <summary>Called when the grid's selection is cleared: a view that selects cells clears them.</summary>
        internal virtual void ClearSelectedCells() {
        }
        /// <summary>Called before the grid sorts its rows anew.</summary>
        internal virtual void OnStartSorting() {
        }
        /// <summary>The editor open in the focused cell, or null.</summary>
        public object ActiveEditor { get; private set; }
        public bool IsEditing { get { return editorOpen; } }
        public bool HasValidationError { get; private set; }

        public event ShowingEditorEventHandler ShowingEditor;
        public event EditorEventHandler HiddenEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GridCellValidationEventHandler ValidateCell;
        public event GridRowValidationEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowEventHandler RowUpdated;
        public event FocusedRowHandleChangedEventHandler FocusedRowHandleChanged;
        public event GridMenuEventHandler ShowGridMenu;
        public event RowDoubleClickEventHandler RowDoubleClick;

        public object FocusedRow { get { return DataControl?.GetRow(FocusedRowHandle); } }
        /// <summary>A click on a column's header sorts by it: ascending, then the other way at each click.</summary>
        protected virtual void OnColumnHeaderClick(ColumnBase column, bool isShift, bool isCtrl) {
            DataControl?.SortBy(column, column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending);
        }
        /// <summary>The value of the focused cell, or of the focused row's item when no column is current.</summary>
        public object GetFocusedValue() {
            if (DataControl == null) return null;
            var column = DataControl.CurrentColumn;
            return column == null ? FocusedRow : DataControl.GetCellValue(FocusedRowHandle, column);
        }

        /// <summary>Opens an editor in the focused cell unless a ShowingEditor handler cancels it.</summary>
        public void ShowEditor() {
            var column = DataControl?.CurrentColumn;
            if (DataControl == null || column == null || !AllowEditing || column.ReadOnly || column.AllowEditing == false || !DataControl.IsValidRowHandle(FocusedRowHandle)) return;
            var args = new ShowingEditorEventArgs(FocusedRowHandle, FocusedRow, column, DataControl.GetCellValue(FocusedRowHandle, column));
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel) return;
            editorOpen = true;
            editorValue = args.Value;
            ActiveEditor = new DevExpress.Xpf.Editors.TextEdit { EditValue = editorValue };
        }

        /// <summary>Sets the open editor's value, raising CellValueChanging.</summary>
        internal void SetEditorValue(object value) {
            if (!editorOpen) return;
            editorValue = value;
            if (ActiveEditor is DevExpress.Xpf.Editors.BaseEdit edit) edit.EditValue = value;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(FocusedRowHandle, FocusedRow, DataControl.CurrentColumn, value, DataControl.GetCellValue(FocusedRowHandle, DataControl.CurrentColumn)));
        }

        /// <summary>Validates the open editor's value and writes it to the cell; false when validation refused it.</summary>
        public bool PostEditor() {
            if (!editorOpen) return true;
            if (ActiveEditor is DevExpress.Xpf.Editors.BaseEdit edit) editorValue = edit.EditValue;
            var column = DataControl.CurrentColumn;
            var row = FocusedRow;
            var validation = new GridCellValidationEventArgs(FocusedRowHandle, row, column, editorValue);
            ValidateCell?.Invoke(this, validation);
            HasValidationError = !validation.IsValid;
            if (HasValidationError) return false;
            var oldValue = DataControl.GetCellValue(FocusedRowHandle, column);
            DataControl.SetCellValue(FocusedRowHandle, column, validation.Value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(FocusedRowHandle, row, column, validation.Value, oldValue));
            return true;
        }

        /// <summary>Checks the open editor's value as posting it does; false when validation refused it.</summary>
        public bool ValidateEditor() { return PostEditor(); }

        /// <summary>The stand-in's text editor has no selection to make: the argument changes nothing.</summary>
        public void ShowEditor(bool selectAll) { ShowEditor(); }

        /// <summary>Closes the editor, posting its value first.</summary>
        public void CloseEditor() {
            if (!editorOpen) return;
            if (PostEditor()) HideEditor();
        }

        /// <summary>Closes the editor without posting.</summary>
        public void HideEditor() {
            if (!editorOpen) return;
            var editor = ActiveEditor;
            editorOpen = false;
            ActiveEditor = null;
            HiddenEditor?.Invoke(this, new EditorEventArgs(FocusedRowHandle, FocusedRow, DataControl?.CurrentColumn, editor));
        }

        /// <summary>Validates the focused row after edits; raises RowUpdated when it passes, InvalidRowException when not.</summary>
        public bool CommitEditing() {
            CloseEditor();
            if (HasValidationError || DataControl == null || !DataControl.IsValidRowHandle(FocusedRowHandle)) return !HasValidationError;
            var row = FocusedRow;
            var validation = new GridRowValidationEventArgs(FocusedRowHandle, row);
            ValidateRow?.Invoke(this, validation);
            if (!validation.IsValid) {
                InvalidRowException?.Invoke(this, new InvalidRowExceptionEventArgs(FocusedRowHandle, row, validation.ErrorContent?.ToString(), null));
                return false;
            }
            RowUpdated?.Invoke(this, new RowEventArgs(FocusedRowHandle, row));
            return true;
        }

        /// <summary>Shows the context menu event for a part of the view; returns the customizations handlers added.</summary>
        internal System.Collections.IList RaiseShowGridMenu(GridMenuType menuType, ColumnBase column) {
            var args = new GridMenuEventArgs(new GridMenuInfo(menuType, column));
            ShowGridMenu?.Invoke(this, args);
            return args.Customizations;
        }

        internal void RaiseRowDoubleClick(TableViewHitInfo hitInfo) { RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(hitInfo)); }

        /// <summary>Makes the row (by handle or by item) the focused one.</summary>
        public void ScrollIntoView(int rowHandle) {
            if (DataControl != null && DataControl.IsValidRowHandle(rowHandle)) FocusedRowHandle = rowHandle;
        }
        public void ScrollIntoView(object row) {
            if (row is int handle) ScrollIntoView(handle);
            else if (DataControl != null) ScrollIntoView(DataControl.FindRow(row));
        }

        public void RefreshFocusedRow() { InvalidateVisual(); }

        /// <summary>The width of the row indicator column (set; none shown when zero), and as laid out.</summary>
        public double IndicatorWidth { get; set; }
        public double ActualIndicatorWidth => IndicatorWidth;

        /// <summary>The shown rows at the top level: one row data per visible row of the grid, in order.</summary>
        public RowsContainer RootRowsContainer => new RowsContainer(DataControl == null ? new List<RowData>() :
            Enumerable.Range(0, DataControl.VisibleRowCount).Select(h => new RowData(h, DataControl.GetRow(h), this)).ToList());

        /// <summary>The element a row is shown in, found among the view's visual children by its row data; else null.</summary>
        public FrameworkElement GetRowElementByRowHandle(int rowHandle) {
            return FindRowElement(this, rowHandle);
        }
        private static FrameworkElement FindRowElement(DependencyObject parent, int rowHandle) {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++) {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement fe && fe.DataContext is RowData data && data.RowHandle.Value == rowHandle) return fe;
                var found = FindRowElement(child, rowHandle);
                if (found != null) return found;
            }
            return null;
        }

        private void OnFocusedRowHandleChanged(int oldValue, int newValue) {
            HideEditor();
            var row = DataControl?.GetRow(newValue);
            if (DataControl != null && DataControl.CurrentItem != row) DataControl.CurrentItem = row;
            FocusedRowHandleChanged?.Invoke(this, new FocusedRowHandleChangedEventArgs(oldValue, newValue, row));
        }
    }

    /// <summary>A view that shows a grid's rows: the group panel and the best fit of columns.</summary>
    public abstract class GridViewBase : DataViewBase {
        public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(GridViewBase), new FrameworkPropertyMetadata(true));
        public bool ShowGroupPanel { get { return (bool)GetValue(ShowGroupPanelProperty); } set { SetValue(ShowGroupPanelProperty, value); } }
        public ReadOnlyObservableCollection<GridColumn> GroupedColumns { get; } = new ReadOnlyObservableCollection<GridColumn>(new ObservableCollection<GridColumn>());
    }

    /// <summary>A table of rows and columns, with cell selection, check-box selector and auto width.</summary>
    public class TableView : GridViewBase, ITableView {
        public static readonly DependencyProperty AutoWidthProperty = DependencyProperty.Register("AutoWidth", typeof(bool), typeof(TableView), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty ShowCheckBoxSelectorColumnProperty = DependencyProperty.Register("ShowCheckBoxSelectorColumn", typeof(bool), typeof(TableView), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty RowMinHeightProperty = DependencyProperty.Register("RowMinHeight", typeof(double), typeof(TableView), new FrameworkPropertyMetadata(20d));
        public static readonly DependencyProperty HeaderPanelMinHeightProperty = DependencyProperty.Register("HeaderPanelMinHeight", typeof(double), typeof(TableView), new FrameworkPropertyMetadata(20d));
        public static readonly DependencyProperty ScrollingModeProperty = DependencyProperty.Register("ScrollingMode", typeof(ScrollingMode), typeof(TableView), new FrameworkPropertyMetadata(ScrollingMode.Deferred));
        public static readonly DependencyProperty VerticalScrollbarVisibilityProperty = DependencyProperty.Register("VerticalScrollbarVisibility", typeof(System.Windows.Controls.ScrollBarVisibility), typeof(TableView), new FrameworkPropertyMetadata(System.Windows.Controls.ScrollBarVisibility.Auto));
        private readonly List<GridCell> selectedCells = new List<GridCell>();
        private int selectionLocks;

        public bool AutoWidth { get { return (bool)GetValue(AutoWidthProperty); } set { SetValue(AutoWidthProperty, value); } }
        public bool ShowCheckBoxSelectorColumn { get { return (bool)GetValue(ShowCheckBoxSelectorColumnProperty); } set { SetValue(ShowCheckBoxSelectorColumnProperty, value); } }
        /// <summary>The height a row has at least (one line of text).</summary>
        public double RowMinHeight { get { return (double)GetValue(RowMinHeightProperty); } set { SetValue(RowMinHeightProperty, value); } }
        /// <summary>The height the column header panel has at least (one line of text).</summary>
        public double HeaderPanelMinHeight { get { return (double)GetValue(HeaderPanelMinHeightProperty); } set { SetValue(HeaderPanelMinHeightProperty, value); } }
        public ScrollingMode ScrollingMode { get { return (ScrollingMode)GetValue(ScrollingModeProperty); } set { SetValue(ScrollingModeProperty, value); } }
        public System.Windows.Controls.ScrollBarVisibility VerticalScrollbarVisibility { get { return (System.Windows.Controls.ScrollBarVisibility)GetValue(VerticalScrollbarVisibilityProperty); } set { SetValue(VerticalScrollbarVisibilityProperty, value); } }

        public event FilterPopupEventHandler ShowFilterPopup;
        public event CustomFilterDisplayTextEventHandler CustomFilterDisplayText;

        /// <summary>Makes a column's filter list: a combo box of the column's distinct values in shown-row order, which ShowFilterPopup handlers may replace.</summary>
        internal DevExpress.Xpf.Editors.ComboBoxEdit CreateFilterPopup(ColumnBase column) {
            var values = new List<object>();
            for (var h = 0; DataControl != null && h < DataControl.VisibleRowCount; h++) {
                var value = DataControl.GetCellValue(h, column);
                if (!values.Contains(value)) values.Add(value);
            }
            var edit = new DevExpress.Xpf.Editors.ComboBoxEdit { ItemsSource = values };
            ShowFilterPopup?.Invoke(this, new FilterPopupEventArgs(column, edit));
            return edit;
        }

        /// <summary>The text shown for a filter: the filter's text, or what a CustomFilterDisplayText handler made of it.</summary>
        internal string GetFilterDisplayText(string filterText) {
            var args = new CustomFilterDisplayTextEventArgs(filterText);
            CustomFilterDisplayText?.Invoke(this, args);
            return args.Value?.ToString();
        }
        /// <summary>Whether Enter moves the focus to the next column (else it stays in the column).</summary>
        public bool EnterMoveNextColumn { get; set; }

        /// <summary>Raised before the edit form shows; a handler may cancel it.</summary>
        public event EditFormShowingEventHandler EditFormShowing;
        public virtual void ShowEditForm() {
            var args = new EditFormShowingEventArgs(FocusedRowHandle);
            EditFormShowing?.Invoke(this, args);
            if (!args.Allow) return;
            IsEditFormVisible = true;
        }
        public virtual void HideEditForm() { IsEditFormVisible = false; }

        public void BeginSelection() { selectionLocks++; }
        public void EndSelection() { if (selectionLocks > 0) selectionLocks--; }
        public void SelectCell(int rowHandle, GridColumn column) {
            if (!selectedCells.Any(c => c.RowHandle == rowHandle && c.Column == column)) selectedCells.Add(new GridCell(rowHandle, column));
        }
        /// <summary>Selects every cell of the rectangle between the two cells.</summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn) {
            var columns = VisibleColumns;
            int c1 = columns.IndexOf(startColumn), c2 = columns.IndexOf(endColumn);
            for (var r = System.Math.Min(startRowHandle, endRowHandle); r <= System.Math.Max(startRowHandle, endRowHandle); r++)
                for (var c = System.Math.Min(c1, c2); c <= System.Math.Max(c1, c2) && c >= 0; c++) SelectCell(r, columns[c]);
        }
        public void UnselectAll() { selectedCells.Clear(); DataControl?.UnselectAll(); }
        internal override void ClearSelectedCells() { selectedCells.Clear(); }
        public IList<GridCell> GetSelectedCells() { return selectedCells.ToList(); }

        /// <summary>What lies under the element: its row (from the row data it carries) and column.</summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject element) {
            var data = RowData.GetRowData(element);
            ColumnBase column = null;
            for (var d = element; d != null && column == null; d = d is Visual ? VisualTreeHelper.GetParent(d) : null)
                if (d is FrameworkElement fe && fe.Tag is ColumnBase c) column = c;
            if (data != null) return new TableViewHitInfo(column != null ? TableViewHitTest.RowCell : TableViewHitTest.Row, data.RowHandle.Value, column);
            return new TableViewHitInfo(column != null ? TableViewHitTest.ColumnHeader : TableViewHitTest.None, DataControlBase.InvalidRowHandle, column);
        }
    }

    /// <summary>The behaviour object of a tree list view.</summary>
    public class TreeListViewBehavior : DataViewBehavior {
        public TreeListViewBehavior(TreeListView view) : base(view) {
        }
    }

    /// <summary>The drop target that hides a band dropped on it (the header element dropped carries the band as its Tag or DataContext).</summary>
    public class RemoveBandDropTarget : IDropTarget {
        internal RemoveBandDropTarget() {
        }
        public void Drop(UIElement source, Point pt) {
            var element = source as FrameworkElement;
            var band = element?.Tag as BandBase ?? element?.DataContext as BandBase;
            if (band != null) band.Visible = false;
        }
        public void OnDragLeave() {
        }
        public void OnDragOver(UIElement source, Point pt) {
        }
    }

    /// <summary>A view that shows rows as a tree of nodes, with filtering and custom sort of nodes.</summary>
    public class TreeListView : DataViewBase {
        /// <summary>The stand-in's tree list selects rows, not cells: no cell is selected.</summary>
        public IList<GridCell> GetSelectedCells() { return new List<GridCell>(); }
        public TreeListView() {
            Nodes = new TreeListNodeCollection(null) { View = this };
        }
        public TreeListNodeCollection Nodes { get; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }

        public event TreeListNodeFilterEventHandler CustomNodeFilter;
        public event TreeListCustomColumnSortEventHandler CustomColumnSort;
        public event TreeListNodeAllowEventHandler NodeExpanding;
        public event TreeListNodeEventHandler NodeExpanded;
        public event TreeListNodeEventHandler NodeCollapsed;
        /// <summary>Raised before the rows are sorted anew (sort by a column, sorting cleared, sort steps changed).</summary>
        public event RoutedEventHandler StartSorting;

        internal override void OnStartSorting() { StartSorting?.Invoke(this, new RoutedEventArgs()); }
        internal override void OnRowsRefreshed() { UpdateRows(); }
        internal void OnNodeExpandedChanged(TreeListNode node) {
            var args = new TreeListNodeEventArgs(node);
            if (node.IsExpanded) NodeExpanded?.Invoke(this, args);
            else NodeCollapsed?.Invoke(this, args);
        }

        protected override DataViewBehavior CreateViewBehavior() { return new TreeListViewBehavior(this); }

        /// <summary>The target for a band dragged to where no header is: dropping it there hides the band.</summary>
        protected virtual IDropTarget CreateEmptyBandDropTarget() { return new RemoveBandDropTarget(); }

        /// <summary>
        /// Builds the nodes again from the grid's shown rows (only when the grid has an items source;
        /// nodes added by hand stay otherwise): one node per row, under the row whose KeyFieldName value
        /// equals its ParentFieldName value, else a root; a node keeps its expanded state by its item,
        /// gets its filter state from CustomNodeFilter, and siblings sort by the sorted columns.
        /// </summary>
        protected virtual void UpdateRows() {
            var control = DataControl;
            if (control == null || control.ItemsSource == null) return;
            var expanded = new HashSet<object>(AllNodes(Nodes).Where(n => n.IsExpanded && n.Content != null).Select(n => n.Content));
            Nodes.Clear();
            var nodes = new List<TreeListNode>();
            var byKey = new Dictionary<object, TreeListNode>();
            for (var h = 0; h < control.VisibleRowCount; h++) {
                var node = new TreeListNode(control.GetRow(h)) { RowHandle = h };
                node.IsExpanded = node.Content != null && expanded.Contains(node.Content);
                nodes.Add(node);
                var key = string.IsNullOrEmpty(KeyFieldName) ? null : control.GetCellValue(h, KeyFieldName);
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
            }
            var roots = new List<TreeListNode>();
            foreach (var node in nodes) {
                var parentKey = string.IsNullOrEmpty(ParentFieldName) ? null : control.GetCellValue(node.RowHandle, ParentFieldName);
                TreeListNode parent = null;
                if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && !IsSelfOrAncestor(node, parent)) parent.Nodes.Add(node);
                else roots.Add(node);
            }
            foreach (var node in nodes) node.IsFiltered = !IsNodeVisible(node);
            var sorted = control.Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
            foreach (var root in SortNodes(roots, sorted)) Nodes.Add(root);
        }

        private static IEnumerable<TreeListNode> AllNodes(IEnumerable<TreeListNode> nodes) {
            foreach (var node in nodes) {
                yield return node;
                foreach (var child in AllNodes(node.Nodes)) yield return child;
            }
        }

        /// <summary>Whether <paramref name="node"/> is <paramref name="parent"/> or one of its ancestors (a cycle of parents).</summary>
        private static bool IsSelfOrAncestor(TreeListNode node, TreeListNode parent) {
            for (var p = parent; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }

        /// <summary>
        /// Orders the nodes (and each node's children) by the sorted columns through CompareNodes; without a
        /// CustomColumnSort handler they keep the row order, which the grid has already sorted. Equal nodes keep their row order.
        /// </summary>
        private List<TreeListNode> SortNodes(List<TreeListNode> nodes, List<GridColumn> sorted) {
            foreach (var node in nodes) {
                if (node.Nodes.Count == 0) continue;
                var children = SortNodes(node.Nodes.ToList(), sorted);
                node.Nodes.Clear();
                foreach (var child in children) node.Nodes.Add(child);
            }
            if (sorted.Count == 0 || CustomColumnSort == null) return nodes;
            return nodes.OrderBy(n => n, Comparer<TreeListNode>.Create((a, b) => {
                foreach (var column in sorted) {
                    var r = CompareNodes(column, a, b, DataControl.GetCellValue(a.RowHandle, column), DataControl.GetCellValue(b.RowHandle, column));
                    if (r != 0) return column.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return a.RowHandle.CompareTo(b.RowHandle);
            })).ToList();
        }

        /// <summary>Whether the node passes the filter handler.</summary>
        internal bool IsNodeVisible(TreeListNode node) {
            var args = new TreeListNodeFilterEventArgs(node);
            CustomNodeFilter?.Invoke(this, args);
            return !args.Handled || args.Visible;
        }

        /// <summary>Compares two nodes by the column: the sort handler's result, else their values.</summary>
        internal int CompareNodes(ColumnBase column, TreeListNode node1, TreeListNode node2, object value1, object value2) {
            var args = new TreeListCustomColumnSortEventArgs(column, node1, node2, value1, value2, column.SortOrder);
            CustomColumnSort?.Invoke(this, args);
            if (args.Handled) return args.Result;
            return System.Collections.Comparer.Default.Compare(value1, value2);
        }

        private readonly List<GridCell> selectedCells = new List<GridCell>();

        /// <summary>Selects every cell of the rectangle between the two cells (rows by handle, columns by visible place).</summary>
        public void SelectCells(int startRowHandle, ColumnBase startColumn, int endRowHandle, ColumnBase endColumn) {
            var columns = VisibleColumns.Cast<ColumnBase>().ToList();
            int c1 = columns.IndexOf(startColumn), c2 = columns.IndexOf(endColumn);
            if (c1 < 0 || c2 < 0) return;
            for (var r = System.Math.Min(startRowHandle, endRowHandle); r <= System.Math.Max(startRowHandle, endRowHandle); r++)
                for (var c = System.Math.Min(c1, c2); c <= System.Math.Max(c1, c2); c++)
                    if (!selectedCells.Any(x => x.RowHandle == r && x.Column == columns[c])) selectedCells.Add(new GridCell(r, columns[c]));
        }
        public void SelectCells(TreeListNode startNode, ColumnBase startColumn, TreeListNode endNode, ColumnBase endColumn) {
            SelectCells(startNode.RowHandle, startColumn, endNode.RowHandle, endColumn);
        }
        internal override void ClearSelectedCells() { selectedCells.Clear(); }

        /// <summary>
        /// What lies under the element: a cell or row (from the row data it carries, the column from
        /// an element tagged with it), a column header (its DataContext the column), else empty space.
        /// </summary>
        public TreeListViewHitInfo CalcHitInfo(DependencyObject element) {
            var data = RowData.GetRowData(element);
            ColumnBase column = null;
            var header = false;
            for (var d = element; d != null && column == null; d = d is Visual ? VisualTreeHelper.GetParent(d) : null) {
                if (d is FrameworkElement fe && fe.Tag is ColumnBase c) column = c;
                else if (d is GridColumnHeader h && h.DataContext is ColumnBase hc) {
                    column = hc;
                    header = true;
                }
            }
            if (data != null) return new TreeListViewHitInfo(column != null ? TreeListViewHitTest.Cell : TreeListViewHitTest.Row, data.RowHandle.Value, column);
            return new TreeListViewHitInfo(header ? TreeListViewHitTest.Column : TreeListViewHitTest.EmptySpace, DataControlBase.InvalidRowHandle, column);
        }

        public void ExpandNode(TreeListNode node) {
            var args = new TreeListNodeAllowEventArgs(node);
            NodeExpanding?.Invoke(this, args);
            if (args.Allow) node.IsExpanded = true;
        }
    }
}
