/*
 * Passes mouse-wheel scrolling from a ListView to its visual parent, so an enclosing scroll
 * container scrolls instead of the list consuming the wheel.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class ListViewMouseWheelScrollingBehavior : Behavior<ListView>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
        base.OnDetaching();
    }

    private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Nothing is forwarded when the direct visual parent is not a UIElement; the list then
        // handles the wheel itself.
        if (sender is ListView listView && VisualTreeHelper.GetParent(listView) is UIElement scrollContainer)
        {
            // A fresh bubbling event is raised on the parent; the original preview is marked
            // handled.
            e.Handled = true;
            // The new event keeps the original device, timestamp and delta, so the parent scrolls
            // by the same amount.
            var originalEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent
            };
            scrollContainer.RaiseEvent(originalEvent);
        }
    }
}
