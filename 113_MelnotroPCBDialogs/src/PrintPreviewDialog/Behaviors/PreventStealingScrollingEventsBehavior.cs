/*
 * Passes mouse-wheel scrolling from an inner element to its parent when the inner content has
 * nothing to scroll. On each preview wheel event it finds the first ScrollViewer inside the
 * attached element. If that viewer shows a vertical scrollbar, the event is left alone; otherwise
 * it is re-raised on the parent and marked handled.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Behaviors
{
    public class PreventStealingScrollingEventsBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseWheel += PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= PreviewMouseWheel;

            base.OnDetaching();
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first element whose runtime type is
        /// exactly T, so subclasses of T do not match. Templates are applied on the way down so
        /// that their parts can be found, and null is returned when nothing matches.
        /// </summary>
        public static T GetDescendantByType<T>(Visual element) where T : class
        {
            if (element == null)
            {
                return null;
            }

            if (element.GetType() == typeof(T))
            {
                return element as T;
            }

            T foundElement = null;
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }

            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var visual = System.Windows.Media.VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType<T>(visual);
                if (foundElement != null)
                {
                    break;
                }
            }

            return foundElement;
        }

        private void PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = GetDescendantByType<ScrollViewer>(AssociatedObject);

            if (scrollViewer is not null && scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                return;
            }

            // A point left of or above the viewer's origin lies outside it, so the event is left
            // unhandled.
            var position = e.GetPosition(scrollViewer);
            if (position.X < 0 || position.Y < 0)
            {
                return;
            }

            if (scrollViewer is not null && System.Windows.Media.VisualTreeHelper.HitTest(scrollViewer, position) is null)
            {
                return;
            }

            if (((FrameworkElement)sender).Parent is UIElement eventParent)
            {
                // A new MouseWheelEvent carrying the original delta and timestamp is raised on the
                // logical parent, so an outer container can react to it.
                var args = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = UIElement.MouseWheelEvent,
                    Source = sender
                };

                eventParent.RaiseEvent(args);
            }

            // Marking the preview event handled stops the inner element from also processing the
            // wheel.
            e.Handled = true;
        }
    }
}
