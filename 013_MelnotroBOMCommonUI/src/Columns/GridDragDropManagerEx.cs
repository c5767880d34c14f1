/*
 * Extends the DevExpress grid drag-and-drop manager. Dropping rows on a grid appends them to that
 * grid's ItemsSource list. When AllowDragRemove is set, dropping them outside any grid removes
 * them from the source grid's list. The drop marker is drawn through an adorner that this class
 * adds to the element under the drag, and it is removed on drop, on drag leave and before each
 * redraw. Nested types supply the drag source that creates the empty-area drop target and a
 * hit-test-invisible adorner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using DragDropEffects = DevExpress.Xpf.Grid.DragDrop.DragDropEffects;
using DragEventArgs = DevExpress.Xpf.Grid.DragDrop.DragEventArgs;
using DragEventHandler = DevExpress.Xpf.Grid.DragDrop.DragEventHandler;
using DragLeaveEventArgs = DevExpress.Xpf.Grid.DragDrop.DragLeaveEventArgs;
using DragLeaveEventHandler = DevExpress.Xpf.Grid.DragDrop.DragLeaveEventHandler;
using DropEventArgs = DevExpress.Xpf.Grid.DragDrop.DropEventArgs;
using DropEventHandler = DevExpress.Xpf.Grid.DragDrop.DropEventHandler;
using GridDropEventArgs = DevExpress.Xpf.Grid.DragDrop.GridDropEventArgs;

namespace Melnotro.BOM.Common.UI.Columns
{
    internal class GridDragDropManagerEx : GridDragDropManager
    {
        /// <summary>
        /// The adorner and its layer are set and cleared together, so HideDropMarker removes the
        /// adorner from the layer it was added to; both are null while no marker is shown.
        /// </summary>
        private AdornerContainer adorner;
        private AdornerLayer adornerLayer;

        public static readonly DependencyProperty AllowDragRemoveProperty =
            DependencyProperty.Register("AllowDragRemove", typeof(bool), typeof(GridDragDropManagerEx),
                new PropertyMetadata(false));

        public bool AllowDragRemove
        {
            get => (bool)GetValue(AllowDragRemoveProperty);
            set => SetValue(AllowDragRemoveProperty, value);
        }

        /// <summary>
        /// Exposes the base class's MarkerControl so this class can create it and clear it.
        /// </summary>
        public TableDropMarkerControl DropMarkerControl
        {
            get => MarkerControl;
            set => MarkerControl = value;
        }

        public GridDragDropManagerEx() : base()
        {
            DragLeave += OnDragLeave;
            Drop += OnDrop;
        }

        private void OnDrop(object sender, GridDropEventArgs e)
        {
            // Each dragged row is appended as-is to the target's ItemsSource, which must implement
            // IList; the marker position does not affect where the row goes.
            foreach (object row in e.SourceManager.DraggingRows)
            {
                ((System.Collections.IList)e.Manager.View.DataControl.ItemsSource).Add(row);
            }

            e.Handled = true;
            HideDropMarker();
        }

        private void OnDragLeave(object sender, DragLeaveEventArgs e)
        {
            HideDropMarker();
        }

        public void HideDropMarkerPublic()
            => HideDropMarker();

        public override void ShowDropMarker(UIElement element, TableDragIndicatorPosition dragIndicatorPosition)
        {
            // Top and Bottom always proceed. Any other position needs IsDropMarkerVisible and
            // CanShowDropMarker, and CanShowDropMarker returns false here, so other positions
            // never show a marker.
            if (dragIndicatorPosition != TableDragIndicatorPosition.Bottom && dragIndicatorPosition != TableDragIndicatorPosition.Top)
            {
                if (!IsDropMarkerVisible || !CanShowDropMarker())
                    return;
            }

            // After this call adorner is null, so the check below adds a fresh adorner whenever
            // element is non-null.
            HideDropMarker();
            if (DropMarkerControl == null)
                DropMarkerControl = CreateDropMarkerControl();
            if (adorner == null || adorner.AdornedElement != element)
            {
                // With a null element no adorner is added, but the position is still set on the
                // detached marker control.
                if (element != null)
                {
                    adorner = new MyAdorner(element, DropMarkerControl);
                    // The element needs an adorner layer above it in the visual tree;
                    // GetAdornerLayer returns null otherwise.
                    adornerLayer = AdornerLayer.GetAdornerLayer(element);
                    adornerLayer.Add(adorner);
                }
            }
            DropMarkerControl.DragIndicatorPosition = dragIndicatorPosition;
        }

        protected override bool CanShowDropMarker() => false;


        protected override void HideDropMarker()
        {
            if (adorner != null)
            {
                // Only runs when an adorner exists, and it also drops the marker control so the
                // next ShowDropMarker builds a new one.
                adornerLayer.Remove(adorner);
                adorner = null;
                adornerLayer = null;
                DropMarkerControl = null;
            }
        }

        protected override TableDropMarkerControl CreateDropMarkerControl()
        {
            // The marker is not hit-testable, so it does not take the mouse input of the drag
            // passing over it.
            return new TableDropMarkerControl
            {
                IsHitTestVisible = false
            };
        }

        protected override ISupportDragDrop CreateDragSource(DataViewDragDropManager dataViewDragDropManager)
        {
            // Swaps in a drag source whose empty-area drop target depends on AllowDragRemove.
            return new GridDragSourceEx(dataViewDragDropManager);
        }

        class GridDragSourceEx : GridDragSource, ISupportDragDrop
        {
            public GridDragSourceEx(DragDropManagerBase dragDropManager) : base(dragDropManager) { }

            IDropTarget ISupportDragDrop.CreateEmptyDropTarget()
            {
                // Returning null when AllowDragRemove is false leaves a drop outside any grid with
                // no target.
                if (((GridDragDropManagerEx)dragDropManager).AllowDragRemove)
                    return new EmptyDropTarget((GridDragDropManager)dragDropManager);
                return null;
            }
        }

        class EmptyDropTarget : IDropTarget
        {
            private readonly GridDragDropManager dragManager;

            public EmptyDropTarget(GridDragDropManager manager)
            {
                dragManager = manager;
            }

            public void Drop(UIElement source, Point pt)
            {
                // The source must be a GridControl; rows are removed only when its ItemsSource is
                // an IList, otherwise the drop does nothing.
                if (((GridControl)source).ItemsSource is not System.Collections.IList collection)
                    return;
                foreach (var row in dragManager.DraggingRows)
                {
                    collection.Remove(row);
                }
            }

            public void OnDragLeave()
            {}

            public void OnDragOver(UIElement source, Point pt)
            { }
        }

        class MyAdorner : AdornerContainer
        {

            /// <summary>
            /// The adorner neither takes hit tests nor draws anything itself; its child marker
            /// control supplies the visuals.
            /// </summary>
            public MyAdorner(UIElement adornedElement, UIElement child) : base(adornedElement, child)
            {
                IsHitTestVisible = false;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
            }
        }
    }
}
