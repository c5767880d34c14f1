// Stand-in for DevExpress.XtraTreeList of the DevExpress WinForms suite (see the README's stand-ins): a
// tree list built on a TreeView: nodes hold one value per column, the tree shows each node's first
// visible column, and the focused and selected nodes are the TreeView's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// A tree list built on a WinForms TreeView, showing only each node's first visible column as
    /// that node's text rather than a column grid as DevExpress does, with focus mirrored to the
    /// TreeView's selected node.
    /// </summary>
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum TreeListDragNodesMode { None, Standard, Advanced }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum HitInfoType { None, Cell, Column, Empty, Button, RowIndicator }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class OptionsLayoutTreeList { public bool StoreAppearance { get; set; } }
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public partial class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }
    public partial class TreeListOptionsView
    {
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
    }
    public partial class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
    public class TreeListOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; }

    /// <summary>The selected nodes.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        /// <summary>
        /// Holds at most one node, the focused one, in this stub; DevExpress can keep several
        /// selected nodes when multiple selection is on.
        /// </summary>
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        internal void Set(TreeListNode node)
        {
            nodes.Clear();
            if (node != null) nodes.Add(node);
        }
        internal void Remove(TreeListNode node) => nodes.Remove(node);
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>What lies at a point of a tree list: the node and column there.</summary>
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    /// <summary>
    /// A tree list: columns, nodes with a value per column, focus and selection, shown in a TreeView
    /// (each node's text is its first visible column's value). BeginUpdate/EndUpdate hold the view's refresh.
    /// </summary>
    public partial class TreeList : Control, ISupportInitialize, ISupportLookAndFeel
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true };
        private int updateCount;
        private TreeListNode focusedNode;
        private BorderStyles borderStyle;

        public TreeList()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Selection = new TreeListMultiSelection();
            tree.AfterSelect += (s, e) => FocusedNode = e.Node?.Tag as TreeListNode;
            Controls.Add(tree);
        }

        public event EventHandler<FocusedNodeChangedEventArgs> FocusedNodeChanged;

        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => true;
        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListMultiSelection Selection { get; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public OptionsLayoutTreeList OptionsLayout { get; } = new OptionsLayoutTreeList();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// Editable is stored, but this stub has no in-place editors, unlike DevExpress, which
        /// edits cells through repository items.
        /// </summary>
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public int ColumnPanelRowHeight { get; set; } = -1;
        /// <summary>
        /// Stored only; this stub performs no node dragging, unlike DevExpress.
        /// </summary>
        public TreeListDragNodesMode DragNodesMode { get; set; }
        public string ParentFieldName { get; set; } = "ParentID";
        public string KeyFieldName { get; set; } = "ID";
        public ShowButtonModeEnum ShowButtonMode { get; set; } = ShowButtonModeEnum.ShowForFocusedCell;
        /// <summary>
        /// Only Solid or None come back here, since the value maps to TreeView.ShowLines, whereas
        /// DevExpress returns the style that was set.
        /// </summary>
        public LineStyle TreeLineStyle { get => tree.ShowLines ? LineStyle.Solid : LineStyle.None; set => tree.ShowLines = value != LineStyle.None; }
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        /// <summary>
        /// Setting it raises no FocusedColumnChanged here, unlike DevExpress.
        /// </summary>
        public TreeListColumn FocusedColumn { get; set; }

        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; tree.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>The height of a row (the TreeView's item height).</summary>
        public int RowHeight { get => tree.ItemHeight; set => tree.ItemHeight = value > 0 ? value : tree.Font.Height + 3; }

        public override bool AllowDrop { get => tree.AllowDrop; set => tree.AllowDrop = value; }

        public override Font Font { get => base.Font; set { base.Font = value; tree.Font = value; } }

        /// <summary>The index, among the expanded nodes, of the first node shown.</summary>
        public int TopVisibleNodeIndex
        {
            get => tree.TopNode == null ? 0 : VisibleTreeNodes().TakeWhile(n => n != tree.TopNode).Count();
            set { var node = VisibleTreeNodes().Skip(Math.Max(0, value)).FirstOrDefault(); if (node != null) tree.TopNode = node; }
        }

        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set
            {
                if (focusedNode == value) return;
                var old = focusedNode;
                focusedNode = value;
                Selection.Set(value);
                tree.SelectedNode = value?.TreeNode;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public void ClearNodes()
        {
            FocusedNode = null;
            Nodes.Clear();
        }

        public void ClearFocusedColumn() => FocusedColumn = null;

        public void BeginUpdate()
        {
            if (updateCount++ == 0) tree.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (updateCount == 0) return;
            if (--updateCount == 0)
            {
                tree.EndUpdate();
                RefreshNodes();
            }
        }

        /// <summary>
        /// The column is ignored: the whole node's text is rebuilt, since the TreeView shows a
        /// single text per node.
        /// </summary>
        public void RefreshCell(TreeListNode node, TreeListColumn column) => UpdateTreeNode(node);

        /// <summary>
        /// Only the Row appearance's back and fore colors are applied in this stub; DevExpress also
        /// applies the focused, selected and other appearances.
        /// </summary>
        public void UpdateStyle()
        {
            tree.BackColor = Appearance.Row.Options.UseBackColor ? Appearance.Row.BackColor : SystemColors.Window;
            tree.ForeColor = Appearance.Row.Options.UseForeColor ? Appearance.Row.ForeColor : SystemColors.WindowText;
            tree.Invalidate();
        }

        /// <summary>The node at a point of the tree list's client area.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            // Column is always the first visible column and the type only Cell or Empty here,
            // whatever the point's horizontal position; DevExpress also reports the column under
            // the point and hits on headers, buttons and indicators.
            var treeNode = tree.GetNodeAt(point);
            var node = treeNode?.Tag as TreeListNode;
            return new TreeListHitInfo
            {
                Node = node,
                Column = node == null ? null : FirstVisibleColumn,
                HitInfoType = node == null ? HitInfoType.Empty : HitInfoType.Cell,
            };
        }

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        /// <summary>Whether the TreeView is shown; a derived list hides it to paint over the empty area.</summary>
        protected bool TreeViewVisible { get => tree.Visible; set => tree.Visible = value; }

        protected virtual void OnNodesChanged() { }

        internal TreeListColumn FirstVisibleColumn =>
            Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault()
            ?? (Columns.Count > 0 ? Columns[0] : null);

        internal void OnNodeAdded(TreeListNodes owner, TreeListNode node)
        {
            var collection = owner.ParentNode?.TreeNode.Nodes ?? tree.Nodes;
            collection.Add(node.TreeNode);
            UpdateTreeNode(node);
            OnNodesChanged();
        }

        internal void OnNodeRemoved(TreeListNode node)
        {
            if (focusedNode == node) FocusedNode = null;
            Selection.Remove(node);
            node.TreeNode.Remove();
            OnNodesChanged();
        }

        internal void UpdateTreeNode(TreeListNode node)
        {
            if (updateCount > 0) return;
            var column = FirstVisibleColumn;
            node.TreeNode.Text = Convert.ToString(column != null ? node.GetValue(column) : node.Tag);
        }

        internal void RefreshNodes()
        {
            foreach (var node in Nodes.All()) UpdateTreeNode(node);
        }

        private IEnumerable<TreeNode> VisibleTreeNodes()
        {
            for (var n = tree.Nodes.Count > 0 ? tree.Nodes[0] : null; n != null; n = n.NextVisibleNode)
                yield return n;
        }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column: visible while its visible index is not negative.</summary>
    public partial class TreeListColumn
    {
        private int visibleIndex = -1;

        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string CustomizationCaption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int AbsoluteIndex { get; internal set; }
        public TreeList TreeList { get; internal set; }

        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value < 0 ? -1 : value; TreeList?.RefreshNodes(); }
        }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (TreeList?.Columns.Cast<TreeListColumn>().Count(c => c.Visible) ?? 0) : -1;
            }
        }
    }

    public class TreeListColumnCollection : CollectionBase
    {
        public TreeListColumnCollection(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; }

        public TreeListColumn this[int index] => (TreeListColumn)List[index];

        public TreeListColumn this[string fieldName] => List.Cast<TreeListColumn>().FirstOrDefault(c => c.FieldName == fieldName);

        public int Add(TreeListColumn column) => List.Add(column);

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var c in columns) Add(c);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var column = (TreeListColumn)value;
            column.TreeList = TreeList;
            column.AbsoluteIndex = index;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: a value per column, its child nodes, its TreeView node.</summary>
    public partial class TreeListNode
    {
        private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();

        public TreeListNode(TreeList treeList)
        {
            TreeList = treeList;
            TreeNode = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public bool HasChildren => Nodes.Count > 0;
        public bool Expanded { get => TreeNode.IsExpanded; set { if (value) TreeNode.Expand(); else TreeNode.Collapse(); } }
        internal TreeNode TreeNode { get; }

        public object this[object column] { get => GetValue(column); set => SetValue(column, value); }

        public object GetValue(object column) => Column(column) is TreeListColumn c && values.TryGetValue(c, out var v) ? v : null;

        public void SetValue(object column, object value)
        {
            var c = Column(column) ?? throw new ArgumentException("The tree list has no column " + column + ".");
            values[c] = value;
            TreeList.UpdateTreeNode(this);
        }

        public string GetDisplayText(object column) => Convert.ToString(GetValue(column));

        private TreeListColumn Column(object column) =>
            column as TreeListColumn ?? (column is int i ? (i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i] : null) : TreeList.Columns[Convert.ToString(column)]);
    }

    public partial class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];

        public void Add(TreeListNode node)
        {
            node.ParentNode = ParentNode;
            nodes.Add(node);
            TreeList.OnNodeAdded(this, node);
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node)) TreeList.OnNodeRemoved(node);
        }

        public void Clear()
        {
            foreach (var node in nodes.ToList()) Remove(node);
        }

        internal IEnumerable<TreeListNode> All() => nodes.SelectMany(n => new[] { n }.Concat(n.Nodes.All()));

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
