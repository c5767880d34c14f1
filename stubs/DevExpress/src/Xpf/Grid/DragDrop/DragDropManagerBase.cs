// Stand-in for the DevExpress library (the older grid drag and drop of DevExpress.Xpf.Grid.DragDrop;
// see the README's stand-ins table): only what the tree calls, written from its callers.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid.DragDrop {
    /// <summary>Where a table's drop marker is drawn on the row it is shown for.</summary>
    public enum TableDragIndicatorPosition {
        None,
        Top,
        Bottom,
    }

    /// <summary>The line that shows where dragged rows will go.</summary>
    public class TableDropMarkerControl : Control {
        public static readonly DependencyProperty DragIndicatorPositionProperty =
            DependencyProperty.Register("DragIndicatorPosition", typeof(TableDragIndicatorPosition), typeof(TableDropMarkerControl),
                new PropertyMetadata(TableDragIndicatorPosition.None));

        public TableDragIndicatorPosition DragIndicatorPosition {
            get { return (TableDragIndicatorPosition)GetValue(DragIndicatorPositionProperty); }
            set { SetValue(DragIndicatorPositionProperty, value); }
        }
    }

    /// <summary>The side a drag starts from.</summary>
    public interface ISupportDragDrop {
        /// <summary>The target used when rows are dropped outside any grid; null means such a drop does nothing.</summary>
        IDropTarget CreateEmptyDropTarget();
    }

    /// <summary>The drag source of a grid, bound to the manager that drives the drag.</summary>
    public class GridDragSource : ISupportDragDrop {
        protected readonly DragDropManagerBase dragDropManager;

        public GridDragSource(DragDropManagerBase dragDropManager) {
            this.dragDropManager = dragDropManager;
        }

        /// <summary>A plain grid source ignores drops outside a grid.</summary>
        public IDropTarget CreateEmptyDropTarget() {
            return null;
        }
    }

    public delegate void GridDropEventHandler(object sender, GridDropEventArgs e);

    /// <summary>
    /// Rows from SourceManager's grid are dropped on Manager's grid; a handler that does the work
    /// itself sets Handled.
    /// </summary>
    public class GridDropEventArgs : RoutedEventArgs {
        public GridDropEventArgs(DataViewDragDropManager manager, DataViewDragDropManager sourceManager, IList draggedRows, object targetRow) {
            Manager = manager;
            SourceManager = sourceManager;
            DraggedRows = draggedRows;
            TargetRow = targetRow;
        }
        public DataViewDragDropManager Manager { get; }
        public DataViewDragDropManager SourceManager { get; }
        public IList DraggedRows { get; }
        public object TargetRow { get; }
    }

    /// <summary>
    /// Drives dragging rows out of and into the element it is attached to, and shows the drop
    /// marker. DraggingRows holds the rows of the drag in progress.
    /// </summary>
    public abstract class DragDropManagerBase : Behavior<FrameworkElement> {
        public IList DraggingRows { get; protected set; }

        public TableDropMarkerControl MarkerControl { get; set; }

        public bool IsDropMarkerVisible { get; private set; }

        /// <summary>Shows the marker at the given edge of element when CanShowDropMarker allows it.</summary>
        public virtual void ShowDropMarker(UIElement element, TableDragIndicatorPosition dragIndicatorPosition) {
            if (!CanShowDropMarker())
                return;
            if (MarkerControl == null)
                MarkerControl = CreateDropMarkerControl();
            MarkerControl.DragIndicatorPosition = dragIndicatorPosition;
            MarkerControl.Visibility = Visibility.Visible;
            IsDropMarkerVisible = true;
        }

        protected virtual bool CanShowDropMarker() {
            return true;
        }

        protected virtual void HideDropMarker() {
            if (MarkerControl != null)
                MarkerControl.Visibility = Visibility.Collapsed;
            IsDropMarkerVisible = false;
        }

        protected virtual TableDropMarkerControl CreateDropMarkerControl() {
            return new TableDropMarkerControl();
        }
    }

    /// <summary>The drag-and-drop manager of a grid's view.</summary>
    public abstract class DataViewDragDropManager : DragDropManagerBase {
        public DataControlBase AssociatedControl {
            get { return AssociatedObject as DataControlBase; }
        }

        public DataViewBase View {
            get { return (AssociatedControl as GridControl)?.View ?? (DataViewBase)(AssociatedControl as TreeListControl)?.View; }
        }

        public bool AllowDrop { get; set; } = true;

        public event GridDropEventHandler Drop;

        /// <summary>Raises Drop; true when a handler handled the drop.</summary>
        protected bool RaiseDrop(GridDropEventArgs e) {
            Drop?.Invoke(this, e);
            return e.Handled;
        }

        protected virtual ISupportDragDrop CreateDragSource(DataViewDragDropManager dataViewDragDropManager) {
            return new GridDragSource(dataViewDragDropManager);
        }
    }
}
