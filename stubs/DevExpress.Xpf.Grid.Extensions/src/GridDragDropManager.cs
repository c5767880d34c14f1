// Stand-in for the DevExpress library (grid extensions: row drag and drop; see the README's
// stand-ins table): only what the tree calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid {
    /// <summary>Where dragged rows go relative to the row under the mouse.</summary>
    public enum DropTargetType {
        None,
        InsertRowsBefore,
        InsertRowsAfter,
        InsertRowsIntoNode,
        DataArea,
    }

    public delegate void GridStartDragEventHandler(object sender, GridStartDragEventArgs e);
    public delegate void GridDragOverEventHandler(object sender, GridDragOverEventArgs e);
    public delegate void GridDroppedEventHandler(object sender, GridDroppedEventArgs e);

    /// <summary>A drag of a row is about to start; clearing CanDrag stops it.</summary>
    public class GridStartDragEventArgs : RoutedEventArgs {
        public GridStartDragEventArgs(object row, IList draggedRows) {
            Row = row;
            DraggedRows = draggedRows;
            CanDrag = true;
        }
        public object Row { get; }
        public IList DraggedRows { get; }
        public bool CanDrag { get; set; }
    }

    /// <summary>Rows are dragged over a target row; a handler that decides sets AllowDrop and Handled.</summary>
    public class GridDragOverEventArgs : RoutedEventArgs {
        public GridDragOverEventArgs(IList draggedRows, object targetRow, DropTargetType dropTargetType) {
            DraggedRows = draggedRows;
            TargetRow = targetRow;
            DropTargetType = dropTargetType;
            AllowDrop = true;
        }
        public IList DraggedRows { get; }
        public object TargetRow { get; }
        public DropTargetType DropTargetType { get; }
        public bool AllowDrop { get; set; }
    }

    /// <summary>Rows were dropped on a target row.</summary>
    public class GridDroppedEventArgs : RoutedEventArgs {
        public GridDroppedEventArgs(IList draggedRows, object targetRow, DropTargetType dropTargetType, int targetRowHandle = DataControlBase.InvalidRowHandle) {
            DraggedRows = draggedRows;
            TargetRow = targetRow;
            DropTargetType = dropTargetType;
            TargetRowHandle = targetRowHandle;
        }
        public IList DraggedRows { get; }
        public object TargetRow { get; }
        public DropTargetType DropTargetType { get; }
        /// <summary>The handle of the row dropped on; InvalidRowHandle when the rows were dropped on no row.</summary>
        public int TargetRowHandle { get; }
    }

    /// <summary>
    /// Lets the user drag the selected rows of a grid and drop them before or after another row:
    /// StartDrag may refuse the drag, DragOver may refuse the drop, and unless a Dropped handler
    /// handles it the rows move within the grid's list.
    /// </summary>
    public class GridDragDropManager : Behavior<GridControl> {
        private Point? pressedAt;
        private object pressedRow;

        public event GridStartDragEventHandler StartDrag;
        public event GridDragOverEventHandler DragOver;
        public event GridDroppedEventHandler Dropped;
        public event DragLeaveEventHandler DragLeave;

        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.AllowDrop = true;
            AssociatedObject.PreviewMouseLeftButtonDown += OnMouseDown;
            AssociatedObject.PreviewMouseMove += OnMouseMove;
            AssociatedObject.DragOver += OnDragOver;
            AssociatedObject.Drop += OnDrop;
            AssociatedObject.DragLeave += OnDragLeave;
        }

        protected override void OnDetaching() {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseDown;
            AssociatedObject.PreviewMouseMove -= OnMouseMove;
            AssociatedObject.DragOver -= OnDragOver;
            AssociatedObject.Drop -= OnDrop;
            AssociatedObject.DragLeave -= OnDragLeave;
            base.OnDetaching();
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e) {
            var data = RowData.GetRowData(e.OriginalSource as DependencyObject);
            pressedRow = data?.Row;
            pressedAt = pressedRow == null ? (Point?)null : e.GetPosition(AssociatedObject);
        }

        private void OnMouseMove(object sender, MouseEventArgs e) {
            if (pressedAt == null || e.LeftButton != MouseButtonState.Pressed) return;
            var delta = e.GetPosition(AssociatedObject) - pressedAt.Value;
            if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance) return;
            pressedAt = null;
            var rows = AssociatedObject.SelectedItems != null && AssociatedObject.SelectedItems.Contains(pressedRow) ? AssociatedObject.SelectedItems.Cast<object>().ToList() : new List<object> { pressedRow };
            var args = new GridStartDragEventArgs(pressedRow, rows);
            StartDrag?.Invoke(this, args);
            if (!args.CanDrag) return;
            System.Windows.DragDrop.DoDragDrop(AssociatedObject, new DataObject(typeof(DraggedRowsData), new DraggedRowsData(rows)), System.Windows.DragDropEffects.Move);
        }

        private GridDragOverEventArgs Target(System.Windows.DragEventArgs e, out IList rows) {
            rows = (e.Data.GetData(typeof(DraggedRowsData)) as DraggedRowsData)?.Rows;
            if (rows == null) return null;
            var element = e.OriginalSource as FrameworkElement;
            var data = RowData.GetRowData(element);
            var type = DropTargetType.DataArea;
            if (data != null && element != null) type = e.GetPosition(element).Y < element.ActualHeight / 2 ? DropTargetType.InsertRowsBefore : DropTargetType.InsertRowsAfter;
            return new GridDragOverEventArgs(rows, data?.Row, type);
        }

        private void OnDragOver(object sender, System.Windows.DragEventArgs e) {
            var args = Target(e, out _);
            if (args == null) return;
            DragOver?.Invoke(this, args);
            e.Effects = args.AllowDrop ? System.Windows.DragDropEffects.Move : System.Windows.DragDropEffects.None;
            e.Handled = true;
        }

        private void OnDrop(object sender, System.Windows.DragEventArgs e) {
            var over = Target(e, out var rows);
            if (over == null) return;
            DragOver?.Invoke(this, over);
            if (!over.AllowDrop) return;
            var args = new GridDroppedEventArgs(rows, over.TargetRow, over.DropTargetType, over.TargetRow == null ? DataControlBase.InvalidRowHandle : AssociatedObject.FindRow(over.TargetRow));
            Dropped?.Invoke(this, args);
            e.Handled = true;
            if (args.Handled || !(AssociatedObject.ItemsSource is IList list) || rows.Contains(over.TargetRow)) return;
            foreach (var row in rows) list.Remove(row);
            var index = over.TargetRow == null ? list.Count : list.IndexOf(over.TargetRow) + (over.DropTargetType == DropTargetType.InsertRowsAfter ? 1 : 0);
            foreach (var row in rows) list.Insert(index++, row);
            AssociatedObject.RefreshData();
        }

        private void OnDragLeave(object sender, System.Windows.DragEventArgs e) {
            DragLeave?.Invoke(this, new DragLeaveEventArgs());
        }

        /// <summary>The rows a drag carries.</summary>
        private sealed class DraggedRowsData {
            public DraggedRowsData(IList rows) { Rows = rows; }
            public IList Rows { get; }
        }
    }
}
