// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    /// <summary>A cell of a grid: its row handle and column (and its row's item, where it is known).</summary>
    public class GridCell {
        public GridCell(int rowHandle, ColumnBase column, object row = null) {
            RowHandle = rowHandle;
            Column = column;
            Row = row;
        }
        public int RowHandle { get; }
        public object Row { get; }
        public ColumnBase Column { get; }
        /// <summary>The field name of the cell's column.</summary>
        public string Property { get { return Column?.FieldName; } }
    }

    /// <summary>The data behind a shown row: its handle and its item. Row elements carry it as DataContext.</summary>
    public class RowData : DependencyObject {
        public RowData(int rowHandle, object row) {
            RowHandle = new RowHandle(rowHandle);
            Row = row;
        }
        public RowData(int rowHandle, object row, DataViewBase view) : this(rowHandle, row) {
            View = view;
        }
        public RowHandle RowHandle { get; }
        public object Row { get; }
        /// <summary>Whether the row is shown (not filtered out, not under a collapsed node).</summary>
        public bool IsRowVisible { get; set; } = true;
        /// <summary>The view that shows the row.</summary>
        public DataViewBase View { get; }
        /// <summary>The row data of an element inside a row, found through its DataContext; else null.</summary>
        public static RowData GetRowData(DependencyObject element) {
            for (var d = element; d != null; d = System.Windows.Media.VisualTreeHelper.GetParent(d)) {
                if (d is FrameworkElement fe && fe.DataContext is RowData data) return data;
                if (!(d is System.Windows.Media.Visual)) break;
            }
            return null;
        }
    }

    /// <summary>The element a row of a view is shown in; its DataContext is the row's <see cref="RowData"/>.</summary>
    public class RowControl : System.Windows.Controls.Control {
    }

    /// <summary>The data behind a view's column headers (the DataContext of the header panel): the view.</summary>
    public class HeadersData : DependencyObject {
        public HeadersData(DataViewBase view) {
            View = view;
        }
        public DataViewBase View { get; }
    }

    /// <summary>A row handle as row data hold it.</summary>
    public class RowHandle {
        public RowHandle(int value) {
            Value = value;
        }
        public int Value { get; }
    }

    /// <summary>A node of a tree list: its item, its children and its state.</summary>
    public class TreeListNode {
        public TreeListNode() {
            Nodes = new TreeListNodeCollection(this);
        }
        public TreeListNode(object content) : this() {
            Content = content;
        }
        public object Content { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodeCollection Nodes { get; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        /// <summary>Whether the node shows its children; a change tells the node's view, which raises NodeExpanded or NodeCollapsed.</summary>
        public bool IsExpanded {
            get { return isExpanded; }
            set {
                if (isExpanded == value) return;
                isExpanded = value;
                View?.OnNodeExpandedChanged(this);
            }
        }
        private bool isExpanded;
        /// <summary>Whether the view's node filter hides the node.</summary>
        public bool IsFiltered { get; internal set; }
        /// <summary>The view whose nodes hold this node (through its root), or null.</summary>
        internal TreeListView View { get { return ParentNode != null ? ParentNode.View : RootView; } }
        internal TreeListView RootView { get; set; }
        public bool? IsChecked { get; set; }
        public int RowHandle { get; internal set; } = DataControlBase.InvalidRowHandle;
        /// <summary>How deep the node sits: 0 for a root node.</summary>
        public int Level {
            get {
                var level = 0;
                for (var p = ParentNode; p != null; p = p.ParentNode) level++;
                return level;
            }
        }
    }

    /// <summary>The children of a tree-list node (or the roots of a view); adding sets their parent, removing clears it.</summary>
    public class TreeListNodeCollection : Collection<TreeListNode> {
        private readonly TreeListNode owner;
        public TreeListNodeCollection(TreeListNode owner) {
            this.owner = owner;
        }
        /// <summary>The view whose root nodes these are (null for a node's children).</summary>
        internal TreeListView View { get; set; }
        protected override void InsertItem(int index, TreeListNode item) {
            Attach(item);
            base.InsertItem(index, item);
        }
        protected override void SetItem(int index, TreeListNode item) {
            Detach(this[index]);
            Attach(item);
            base.SetItem(index, item);
        }
        protected override void RemoveItem(int index) {
            Detach(this[index]);
            base.RemoveItem(index);
        }
        protected override void ClearItems() {
            foreach (var item in this) Detach(item);
            base.ClearItems();
        }
        private void Attach(TreeListNode item) {
            item.ParentNode = owner;
            item.RootView = owner == null ? View : null;
        }
        private static void Detach(TreeListNode item) {
            item.ParentNode = null;
            item.RootView = null;
        }
    }

    /// <summary>What lies under a point of a table view.</summary>
    public enum TableViewHitTest {
        None,
        Row,
        RowCell,
        Cell,
        Column,
        ColumnHeader,
        ColumnHeaderPanel,
        ColumnHorzSizing,
        RowIndicator,
        RowIndicatorSizing,
        GroupPanel,
        DataArea,
    }

    /// <summary>What lies under an element of a table view: the row and the column, if any.</summary>
    public class TableViewHitInfo {
        public TableViewHitInfo(TableViewHitTest hitTest, int rowHandle, ColumnBase column) {
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column as GridColumn;
        }
        public TableViewHitTest HitTest { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRow { get { return RowHandle != DataControlBase.InvalidRowHandle; } }
        public bool InRowCell { get { return InRow && Column != null; } }
        public bool InColumnHeader { get { return HitTest == TableViewHitTest.ColumnHeader; } }
    }
}

namespace DevExpress.Xpf.Grid {
    /// <summary>The data behind a shown cell (the DataContext of its template): row, column, value, view; the
    /// column's data with its row.</summary>
    public class GridCellData : GridColumnData {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(GridCellData), new FrameworkPropertyMetadata(null));
        public GridCellData(RowData rowData, ColumnBase column, DataViewBase view) {
            RowData = rowData;
            Column = column;
            View = view;
        }
        public RowData RowData { get; }
        public RowHandle RowHandle { get { return RowData?.RowHandle; } }
        public new ColumnBase Column { get { return base.Column; } private set { base.Column = value; } }
        public DataViewBase View { get; }
        public new object Value { get { return GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
    }

    /// <summary>The data behind a cell that is being edited.</summary>
    public class EditGridCellData : GridCellData {
        public EditGridCellData(RowData rowData, ColumnBase column, DataViewBase view) : base(rowData, column, view) {
        }
    }
}
