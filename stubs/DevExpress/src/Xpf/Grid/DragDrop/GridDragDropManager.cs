// Stand-in for the DevExpress library (the older grid drag and drop of DevExpress.Xpf.Grid.DragDrop;
// see the README's stand-ins table): only what the tree calls, written from its callers.
using System;
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Grid.DragDrop {
    /// <summary>What a drop does with the dragged rows.</summary>
    [Flags]
    public enum DragDropEffects { None = 0, Copy = 1, Move = 2, Link = 4, All = Copy | Move | Link }

    /// <summary>Where dragged rows go relative to the row under the pointer.</summary>
    public enum DropTargetType { None, DataArea, InsertRowsBefore, InsertRowsAfter, InsertRowsIntoNode, InsertRowsIntoGroup }

    public delegate void DragEventHandler(object sender, DragEventArgs e);
    public delegate void DragLeaveEventHandler(object sender, DragLeaveEventArgs e);
    public delegate void DropEventHandler(object sender, DropEventArgs e);
    public delegate void GridDragOverEventHandler(object sender, GridDragOverEventArgs e);

    /// <summary>A drag over an element: the effects the drop would have.</summary>
    public class DragEventArgs : RoutedEventArgs {
        public DragDropEffects Effects { get; set; }
    }

    /// <summary>A drag left the grid.</summary>
    public class DragLeaveEventArgs : RoutedEventArgs {
    }

    /// <summary>Rows dropped on an element.</summary>
    public class DropEventArgs : RoutedEventArgs {
        public IList DraggedRows { get; set; }
    }

    /// <summary>
    /// Rows dragged over Manager's grid: the row under the pointer and where they would go. A
    /// handler that refuses the drop clears AllowDrop and sets Handled.
    /// </summary>
    public class GridDragOverEventArgs : RoutedEventArgs {
        public GridDragOverEventArgs(DataViewDragDropManager manager, IList draggedRows, object targetRow, DropTargetType dropTargetType) {
            Manager = manager;
            DraggedRows = draggedRows;
            TargetRow = targetRow;
            DropTargetType = dropTargetType;
        }
        public DataViewDragDropManager Manager { get; }
        public IList DraggedRows { get; }
        public object TargetRow { get; }
        public DropTargetType DropTargetType { get; }
        public bool AllowDrop { get; set; } = true;
    }

    /// <summary>
    /// The drag-and-drop manager of a grid (GridControl): DragOver asks whether the dragged rows
    /// may be dropped where they are, DragLeave tells that they left, Drop that they were dropped.
    /// </summary>
    public class GridDragDropManager : DataViewDragDropManager {
        public event GridDragOverEventHandler DragOver;
        public event DragLeaveEventHandler DragLeave;
    }
}
