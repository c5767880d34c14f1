/*
 * Code-behind for a layers list that passes mouse-wheel scrolling up to its parent and selects
 * tree rows on mouse down. The wheel handler marks the event handled and raises a new wheel event
 * on the list's visual parent, so an enclosing container gets the scroll instead of the list. The
 * mouse-down handler ignores clicks inside a popup and hit-tests the click point. It then finds
 * the enclosing TreeListViewItem, selects its Node and focuses that row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews;
using DevExpress.Xpf.Core.Native;
using DependencyObject = System.Windows.DependencyObject;
using ListView = Melnotro.Controls.Wpf.ListView;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

public partial class LayersView : UserControl
{
    public LayersView()
    {
        InitializeComponent();
    }

    private void OnLayersPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Relay mouse wheel event to the parent element
        var listView = sender as ListView;
        if (listView != null)
        {
            if (VisualTreeHelper.GetParent(listView) is UIElement parent)
            {
                // A new args object keeps the same device, timestamp and delta but is routed as
                // MouseWheelEvent from the parent, because the original is marked handled here.
                var eventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = MouseWheelEvent };
                e.Handled = true;
                parent.RaiseEvent(eventArgs);
            }
        }
    }

    /// <summary>
    /// Walks up from the element's visual parent and returns the first logical parent of type T
    /// found at any step, or null if the visual root is reached without one. Logical parents are
    /// checked because popup content sits in its own visual tree, which does not lead back to the
    /// Popup.
    /// </summary>
    private DependencyObject GetRoot<T>(DependencyObject element)
        where T : DependencyObject
    {
        if (element == null)
        {
            return null;
        }

        for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
        {
            var logicalParent = LogicalTreeHelper.GetParent(parent);
            if (logicalParent is T)
            {
                return logicalParent;
            }
        }

        return null;
    }

    private void OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        // don't change selection when user clicks inside a popup
        if (GetRoot<Popup>(e.Device.Target as DependencyObject) != null)
        {
            return;
        }

        var listView = sender as ListView;
        if (listView == null)
        {
            return;
        }

        var hitTestPoint = e.GetPosition(listView);
        // HitTest returns null when nothing is under the point, hence the null-conditional.
        var element = VisualTreeHelper.HitTest(listView, hitTestPoint)?.VisualHit;
        if (element == null)
        {
            return;
        }

        // The hit element is usually a small part inside a row, so the search climbs to the row
        // container.
        var treeListViewItem = LayoutHelper.FindParentObject<TreeListViewItem>(element);
        if (treeListViewItem == null)
        {
            return;
        }

        // The selection is set to the row's Node rather than to the row control.
        listView.SelectedItem = treeListViewItem.Node;
        treeListViewItem.Focus();
    }
}
