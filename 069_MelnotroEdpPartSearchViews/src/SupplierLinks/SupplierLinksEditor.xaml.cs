/*
 * Lets the user reorder supplier link list items by dragging them with the left mouse button. A
 * left press on a ListBoxItem records the pointer position relative to this editor. A mouse move
 * past the system minimum drag distance starts a Move drag that carries the item's DataContext. A
 * drop on another ListBoxItem passes the dragged data and the target item's data to the view
 * model's SupplierLinks.ReorderItems. Releasing the mouse, or dropping, clears the drag state so
 * the next press starts fresh.
 */
using System;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Melnotro.Edp.PartSearch.Views.SupplierLinks
{
    public partial class SupplierLinksEditor
    {
        private Point? mouseDownPoint;
        private bool isDragDrop;

        public SupplierLinksEditorViewModel Model => DataContext as SupplierLinksEditorViewModel;

        public SupplierLinksEditor()
        {
            InitializeComponent();
        }

        private static object GetDragDropSourceData(IDataObject dataObject)
        {
            // Reads back the payload placed by DoDragDrop, looked up by the
            // ManufacturerSupplierLinkViewModel type.
            return dataObject.GetData(typeof(ManufacturerSupplierLinkViewModel));
        }

        private static object GetDragDropDestinationData(object sender)
        {
            // The cast assumes the Drop handler is attached to ListBoxItem elements.
            return ((ListBoxItem)sender).DataContext;
        }

        private void EventSetter_OnDrop(object sender, DragEventArgs e)
        {
            // When DataContext is not the editor view model, no reorder happens, but the drag
            // state below is still reset.
            Model?.SupplierLinks.ReorderItems(GetDragDropSourceData(e.Data), GetDragDropDestinationData(sender));

            isDragDrop = false;
            mouseDownPoint = null;
        }

        private void EventSetter_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && sender is ListBoxItem)
            {
                mouseDownPoint = e.GetPosition(this);
            }
        }

        private void EventSetter_OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && sender is ListBoxItem)
            {
                // Once a drag has started, later moves call DoDragDrop again without rechecking
                // the distance.
                if (isDragDrop)
                {
                    DoDragDrop(sender);
                }
                else if (mouseDownPoint != null)
                {
                    // For example, with minimums of 4 pixels, a move of 3 right and 5 down starts
                    // the drag because the vertical distance alone is enough.
                    Vector diff = Point.Subtract(e.GetPosition(this), mouseDownPoint.Value);
                    if (Math.Abs(diff.X) >= SystemParameters.MinimumHorizontalDragDistance
                        || Math.Abs(diff.Y) >= SystemParameters.MinimumVerticalDragDistance)
                    {
                        isDragDrop = true;
                        DoDragDrop(sender);
                    }
                }
            }
        }

        private void EventSetter_OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            isDragDrop = false;
            mouseDownPoint = null;
        }

        private void DoDragDrop(object sender)
        {
            var item = (ListBoxItem)sender;
            DragDrop.DoDragDrop(item, item.DataContext, DragDropEffects.Move);
        }
    }
}
