// Stand-in members of the DevExpress WinForms suite that an importer's wizard (part 276) sets and
// handles (see the README's stand-ins): the layout options of labels, grid and tree columns and views
// (kept as set), their events, the tree's node display values and the removal and expanding of nodes.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }

    public partial class LabelControl
    {
        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Horizontal : LabelAutoSizeMode.None;
            // Vertical and None both turn auto-size off, and the getter gives back only Horizontal
            // or None, unlike DevExpress, where Vertical keeps the width and grows the height to
            // fit wrapped text.
            set => AutoSize = value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.Default;
        }

        /// <summary>
        /// LineLocation and LineVisible are only kept as set; nothing here draws the line, whereas
        /// a DevExpress label draws it when LineVisible is true.
        /// </summary>
        public LineLocation LineLocation { get; set; }

        public bool LineVisible { get; set; }

        /// <summary>A simple or flat border draws the label's frame; no border none.</summary>
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public partial class ButtonEdit
    {
        public event ButtonPressedEventHandler ButtonClick
        {
            add => Properties.ButtonClick += value;
            remove => Properties.ButtonClick -= value;
        }
    }

    public partial class XtraForm
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class CheckEdit
    {
        public event EventHandler CheckStateChanged
        {
            add => CheckedChanged += value;
            remove => CheckedChanged -= value;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem
    {
        public string Name { get; set; } = "";
    }

    public partial class RepositoryItemCollection
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public partial class GridControl
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public partial class GridColumn
    {
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ColumnSortMode SortMode { get; set; }
        public int Width { get; set; } = 75;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ViewAppearances
    {
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;
    }

    public partial class GridView
    {
        public BorderStyles BorderStyle { get; set; }
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>A mouse button released over the view's grid.</summary>
        public event MouseEventHandler MouseUp
        {
            // A handler added while the view has no grid control is dropped here, and one added
            // earlier stays on that grid's control; in DevExpress the event belongs to the view
            // itself.
            add { if (GridControl != null) GridControl.MouseUp += value; }
            remove { if (GridControl != null) GridControl.MouseUp -= value; }
        }

        /// <summary>The grid shows no groups, so there is none to expand.</summary>
        public void ExpandAllGroups()
        {
        }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>The value a node shows in a column, which the handler may change.</summary>
    public class GetNodeDisplayValueEventArgs : EventArgs
    {
        public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value)
        {
            Node = node;
            Column = column;
            Value = value;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object Value { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    /// <summary>The look of a node's cell, which the handler may change.</summary>
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public partial class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public partial class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }

    public partial class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;
    }

    public partial class TreeList
    {
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        /// <summary>Removes the node (with its children) from its owner's nodes.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            (node.ParentNode?.Nodes ?? Nodes).Remove(node);
        }

        public void ExpandAll()
        {
            foreach (var node in Nodes.All()) node.Expanded = true;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
    }

    public partial class TreeListColumn
    {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public int Width { get; set; } = 75;
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        /// <summary>How deep the node lies: 0 for a root node.</summary>
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
    }

    public partial class TreeListNodes
    {
        /// <summary>A new node added at the end, without values.</summary>
        public TreeListNode Add()
        {
            var node = new TreeListNode(TreeList);
            Add(node);
            return node;
        }

        /// <summary>A new node with the values of the tree's columns, in order.</summary>
        public TreeListNode Add(object[] values)
        {
            var node = Add();
            for (int i = 0; i < values.Length && i < TreeList.Columns.Count; i++)
                node.SetValue(TreeList.Columns[i], values[i]);
            return node;
        }
    }
}
