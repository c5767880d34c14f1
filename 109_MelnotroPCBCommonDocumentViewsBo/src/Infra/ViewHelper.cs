/*
 * Mouse-wheel handlers that let a grid or list view inside a scrollable host pass the wheel to its
 * visual parent. Each handler hit-tests the pointer. Over a selected row or item, the wheel stays
 * with the control. Otherwise the event is marked handled and a copy is raised on the parent.
 */
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
    public static class ViewHelper
    {
        public static void ScrollGridHost(object sender, MouseWheelEventArgs e)
        {
            // Senders that are not a grid are ignored; if the grid has no UIElement parent, the
            // event is left untouched.
            if (sender is not Grid grid)
                return;

            var element = VisualTreeHelper.HitTest(grid, e.GetPosition(grid))?.VisualHit as FrameworkElement;
            if (element?.DataContext is GridCellData cellData)
            {
                // Compares the hit cell's row object with every selected row, so a wheel over a
                // selected row scrolls the grid itself.
                if (grid.GetSelectedRowHandles().Select(grid.GetRow).Any(model => cellData.RowData.Row == model))
                    return;
            }

            if (VisualTreeHelper.GetParent(grid) is UIElement parentUiElement)
            {
                // A new event is raised because the original is routed through the grid; the
                // original e is marked handled so the grid does not scroll as well.
                e.Handled = true;
                MouseWheelEventArgs args =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent };
                parentUiElement.RaiseEvent(args);
            }
        }

        public static void ScrollListViewHost(object sender, MouseWheelEventArgs e)
        {
            if (!(sender is ListView listView))
                return;

            var element = VisualTreeHelper.HitTest(listView, e.GetPosition(listView))?.VisualHit as FrameworkElement;
            // Compares the hit element's DataContext with the selected items, so a wheel over a
            // selected item scrolls the list; a wheel over any other element goes to the parent.
            if (element?.DataContext is not null)
            {
                if(listView.SelectedItems.Contains(element.DataContext))
                    return;
            }

            if (VisualTreeHelper.GetParent(listView) is UIElement parentUiElement)
            {
                // Marked handled before the copy is raised, so the list view does not scroll along
                // with its host.
                e.Handled = true;
                MouseWheelEventArgs args =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent };
                parentUiElement.RaiseEvent(args);
            }
        }
    }
}
