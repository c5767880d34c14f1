// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Data;

namespace DevExpress.Xpf.Grid {
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CellValueChangingEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);
    public delegate void GridCellValidationEventHandler(object sender, GridCellValidationEventArgs e);
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
    public delegate void FocusedRowHandleChangedEventHandler(object sender, FocusedRowHandleChangedEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public delegate void GridColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void PastingFromClipboardEventHandler(object sender, PastingFromClipboardEventArgs e);
    public delegate void ItemsSourceChangedEventHandler(object sender, ItemsSourceChangedEventArgs e);
    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
    public delegate void TreeListCustomColumnSortEventHandler(object sender, TreeListCustomColumnSortEventArgs e);
    public delegate void TreeListNodeFilterEventHandler(object sender, TreeListNodeFilterEventArgs e);
    public delegate void TreeListNodeAllowEventHandler(object sender, TreeListNodeAllowEventArgs e);
    public delegate void TreeListNodeEventHandler(object sender, DevExpress.Xpf.Grid.TreeList.TreeListNodeEventArgs e);
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
    public delegate void FilterPopupEventHandler(object sender, FilterPopupEventArgs e);
    public delegate void CustomFilterDisplayTextEventHandler(object sender, CustomFilterDisplayTextEventArgs e);

    /// <summary>An event about one row: its handle and its item.</summary>
    public class RowEventArgs : RoutedEventArgs {
        public RowEventArgs(int rowHandle, object row) {
            RowHandle = rowHandle;
            Row = row;
        }
        public int RowHandle { get; }
        public object Row { get; }
    }

    /// <summary>An event about one cell: its row and its column.</summary>
    public class CellEventArgs : RowEventArgs {
        public CellEventArgs(int rowHandle, object row, ColumnBase column) : base(rowHandle, row) {
            Column = column;
        }
        public ColumnBase Column { get; }
    }

    /// <summary>A cell's value has changed (or is changing): the new and the old value.</summary>
    public class CellValueChangedEventArgs : CellEventArgs {
        public CellValueChangedEventArgs(int rowHandle, object row, ColumnBase column, object value, object oldValue) : base(rowHandle, row, column) {
            Value = value;
            OldValue = oldValue;
        }
        public object Value { get; }
        public object OldValue { get; }
        public GridCell Cell { get { return new GridCell(RowHandle, Column); } }
    }

    /// <summary>An editor is about to open in a cell; setting Cancel keeps it shut.</summary>
    public class ShowingEditorEventArgs : CellEventArgs {
        public ShowingEditorEventArgs(int rowHandle, object row, ColumnBase column, object value) : base(rowHandle, row, column) {
            Value = value;
        }
        public object Value { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>An event about the editor open in a cell.</summary>
    public class EditorEventArgs : CellEventArgs {
        public EditorEventArgs(int rowHandle, object row, ColumnBase column, object editor) : base(rowHandle, row, column) {
            Editor = editor as DevExpress.Xpf.Editors.BaseEdit;
        }
        public DevExpress.Xpf.Editors.BaseEdit Editor { get; }
        /// <summary>The editor's value.</summary>
        public object Value => Editor?.EditValue;
    }

    /// <summary>Validation of a new cell value: the handler clears IsValid and gives the error.</summary>
    public class GridCellValidationEventArgs : CellEventArgs {
        public GridCellValidationEventArgs(int rowHandle, object row, ColumnBase column, object value) : base(rowHandle, row, column) {
            Value = value;
            IsValid = true;
        }
        public object Value { get; set; }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorType { get; set; }
        public object CellValue { get { return Value; } }
        public GridCell Cell { get { return new GridCell(RowHandle, Column, Row); } }
        /// <summary>Marks the value invalid with the given message.</summary>
        public void SetError(object errorContent) {
            IsValid = false;
            ErrorContent = errorContent;
        }
        /// <summary>Marks the value invalid with the given message and seriousness.</summary>
        public void SetError(object errorContent, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType) {
            SetError(errorContent);
            ErrorType = errorType;
        }
    }

    /// <summary>Validation of an edited row: the handler clears IsValid and gives the error.</summary>
    public class GridRowValidationEventArgs : RowEventArgs {
        public GridRowValidationEventArgs(int rowHandle, object row) : base(rowHandle, row) {
            IsValid = true;
        }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
        public void SetError(object errorContent) {
            IsValid = false;
            ErrorContent = errorContent;
        }
    }

    /// <summary>What the grid does with a row that failed validation.</summary>
    public enum ExceptionMode {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore,
        Nothing,
    }

    /// <summary>A row failed validation: the handler says what the grid does about it.</summary>
    public class InvalidRowExceptionEventArgs : RowEventArgs {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText, Exception exception) : base(rowHandle, row) {
            ErrorText = errorText;
            Exception = exception;
        }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public Exception Exception { get; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    /// <summary>Which part of the grid a context menu opens on.</summary>
    public enum GridMenuType {
        Column,
        RowCell,
        GroupPanel,
        TotalSummary,
        FixedTotalSummary,
        GroupSummary,
        Band,
    }

    /// <summary>The context menu about to open: what it opens on, and the changes to make to it.</summary>
    public class GridMenuInfo {
        public GridMenuInfo(GridMenuType menuType, ColumnBase column) {
            MenuType = menuType;
            Column = column;
        }
        public GridMenuType MenuType { get; }
        public ColumnBase Column { get; }
    }

    /// <summary>A grid context menu is about to open; handlers add bar actions to Customizations.</summary>
    public class GridMenuEventArgs : RoutedEventArgs {
        public GridMenuEventArgs(GridMenuInfo menuInfo) {
            MenuInfo = menuInfo;
            Customizations = new List<object>();
        }
        public GridMenuInfo MenuInfo { get; }
        public GridMenuType MenuType { get { return MenuInfo.MenuType; } }
        public IList Customizations { get; }
    }

    /// <summary>A row was double-clicked: where, and whether the handler dealt with it.</summary>
    public class RowDoubleClickEventArgs : RoutedEventArgs {
        public RowDoubleClickEventArgs(TableViewHitInfo hitInfo, System.Windows.Input.MouseButton changedButton = System.Windows.Input.MouseButton.Left) {
            HitInfo = hitInfo;
            ChangedButton = changedButton;
        }
        public TableViewHitInfo HitInfo { get; }
        /// <summary>The mouse button that was double-clicked.</summary>
        public System.Windows.Input.MouseButton ChangedButton { get; }
    }

    /// <summary>The focused row moved.</summary>
    public class FocusedRowHandleChangedEventArgs : RoutedEventArgs {
        public FocusedRowHandleChangedEventArgs(int oldRowHandle, int rowHandle, object row) {
            OldRowHandle = oldRowHandle;
            RowHandle = rowHandle;
            Row = row;
        }
        public int OldRowHandle { get; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    /// <summary>The selection changed: the action and the row the change started at.</summary>
    public class GridSelectionChangedEventArgs : RoutedEventArgs {
        public GridSelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow) {
            Action = action;
            ControllerRow = controllerRow;
        }
        public System.ComponentModel.CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }

    /// <summary>A custom sort compares two rows of a column: the handler sets Result and Handled.</summary>
    public class CustomColumnSortEventArgs : EventArgs {
        public CustomColumnSortEventArgs(ColumnBase column, int listSourceRowIndex1, int listSourceRowIndex2, object value1, object value2, ColumnSortOrder sortOrder) {
            Column = column;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            Value1 = value1;
            Value2 = value2;
            SortOrder = sortOrder;
        }
        public ColumnBase Column { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
        /// <summary>The grid whose rows are compared (null for a tree list's).</summary>
        public GridControl Source { get; internal set; }
        /// <summary>The rows (their items) compared.</summary>
        public object Row1 { get; internal set; }
        public object Row2 { get; internal set; }
    }

    /// <summary>An unbound column gets or sets the value of a row.</summary>
    public class GridColumnDataEventArgs : EventArgs {
        public GridColumnDataEventArgs(ColumnBase column, int listSourceRowIndex, bool isGetData, object value) {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            IsGetData = isGetData;
            Value = value;
        }
        public ColumnBase Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }

    /// <summary>The text a cell shows for its value; the handler may replace it.</summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs {
        public CustomColumnDisplayTextEventArgs(ColumnBase column, int rowHandle, int listSourceRowIndex, object value, string displayText) {
            Column = column;
            RowHandle = rowHandle;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            DisplayText = displayText;
        }
        public ColumnBase Column { get; }
        public int RowHandle { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public bool ShowAsNullText { get; set; }
    }

    /// <summary>The user pastes into the grid; a handler that does the paste sets Handled.</summary>
    public class PastingFromClipboardEventArgs : RoutedEventArgs {
    }

    /// <summary>A grid is about to copy to the clipboard; a handler that did the copy sets Handled.</summary>
    public class CopyingToClipboardEventArgs : RoutedEventArgs {
    }

    /// <summary>A table view is about to show its edit form for the row; a handler may refuse (Allow false).</summary>
    public class EditFormShowingEventArgs : EventArgs {
        public EditFormShowingEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void EditFormShowingEventHandler(object sender, EditFormShowingEventArgs e);

    /// <summary>A grid's items source was replaced.</summary>
    public class ItemsSourceChangedEventArgs : RoutedEventArgs {
        public ItemsSourceChangedEventArgs(object oldItemsSource, object newItemsSource) {
            OldItemsSource = oldItemsSource;
            NewItemsSource = newItemsSource;
        }
        public object OldItemsSource { get; }
        public object NewItemsSource { get; }
    }

    /// <summary>A grid's selected item changed.</summary>
    public class SelectedItemChangedEventArgs : RoutedEventArgs {
        public SelectedItemChangedEventArgs(object oldItem, object newItem) {
            OldItem = oldItem;
            NewItem = newItem;
        }
        public object OldItem { get; }
        public object NewItem { get; }
    }

    /// <summary>A grid's current item changed.</summary>
    public class CurrentItemChangedEventArgs : RoutedEventArgs {
        public CurrentItemChangedEventArgs(object oldItem, object newItem) {
            OldItem = oldItem;
            NewItem = newItem;
        }
        public object OldItem { get; }
        public object NewItem { get; }
    }

    /// <summary>A custom sort compares two nodes of a tree list: the handler sets Result and Handled.</summary>
    public class TreeListCustomColumnSortEventArgs : EventArgs {
        public TreeListCustomColumnSortEventArgs(ColumnBase column, TreeListNode node1, TreeListNode node2, object value1, object value2, ColumnSortOrder sortOrder) {
            Column = column;
            Node1 = node1;
            Node2 = node2;
            Value1 = value1;
            Value2 = value2;
            SortOrder = sortOrder;
        }
        public ColumnBase Column { get; }
        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Whether a tree-list node passes the filter: the handler sets Visible and Handled.</summary>
    public class TreeListNodeFilterEventArgs : EventArgs {
        public TreeListNodeFilterEventArgs(TreeListNode node) {
            Node = node;
            Visible = true;
        }
        public TreeListNode Node { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Whether a tree-list node may do something (expand, collapse ...): the handler sets Allow.</summary>
    public class TreeListNodeAllowEventArgs : EventArgs {
        public TreeListNodeAllowEventArgs(TreeListNode node) {
            Node = node;
            Allow = true;
        }
        public TreeListNode Node { get; }
        public object Row { get { return Node.Content; } }
        public bool Allow { get; set; }
    }

    /// <summary>Whether a row of the items source is shown: a handler that decides sets Visible and Handled.</summary>
    public class RowFilterEventArgs : EventArgs {
        public RowFilterEventArgs(int listSourceRowIndex) {
            ListSourceRowIndex = listSourceRowIndex;
            Visible = true;
        }
        public int ListSourceRowIndex { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>A column's filter list is about to open; the handler may replace the items of its combo box.</summary>
    public class FilterPopupEventArgs : RoutedEventArgs {
        public FilterPopupEventArgs(ColumnBase column, DevExpress.Xpf.Editors.ComboBoxEdit comboBoxEdit) {
            Column = column;
            ComboBoxEdit = comboBoxEdit;
        }
        public ColumnBase Column { get; }
        public DevExpress.Xpf.Editors.ComboBoxEdit ComboBoxEdit { get; }
    }

    /// <summary>The text a view shows for its filter; the handler may replace Value.</summary>
    public class CustomFilterDisplayTextEventArgs : RoutedEventArgs {
        public CustomFilterDisplayTextEventArgs(object value) {
            Value = value;
        }
        public object Value { get; set; }
    }
}

namespace DevExpress.Xpf.Grid.TreeList {
    /// <summary>An event about one tree-list node (it was expanded, collapsed ...).</summary>
    public class TreeListNodeEventArgs : RoutedEventArgs {
        public TreeListNodeEventArgs(TreeListNode node) {
            Node = node;
        }
        public TreeListNode Node { get; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider {
    /// <summary>How serious a validation error is.</summary>
    public enum ErrorType {
        None,
        Default,
        Information,
        Warning,
        Critical,
        User1,
        User2,
        User3,
        User4,
        User5,
        User6,
        User7,
        User8,
        User9,
    }
}
