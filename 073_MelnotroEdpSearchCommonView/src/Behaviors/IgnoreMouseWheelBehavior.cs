/*
 * Stops an element from acting on the mouse wheel itself and sends the wheel on as a fresh
 * MouseWheel event.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.View.Behaviors
{
    public sealed class IgnoreMouseWheelBehavior : Behavior<UIElement>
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
            // Handling the preview event also marks its paired MouseWheel event handled, so the
            // original wheel is suppressed. A new MouseWheel event with the same device, timestamp
            // and delta is then raised from the element.
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent
            };
            AssociatedObject.RaiseEvent(eventArg);
        }
    }
}
