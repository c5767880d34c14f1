using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    internal static class UIElementExtensions
    {
        /// <summary>Raises the mouse press again on the target (by default the element's visual parent), so a list inside it does not swallow it.</summary>
        public static void BubbleUpMouseDown(this UIElement element, MouseButtonEventArgs e, UIElement target)
        {
            var receiver = target ?? (element == null ? null : VisualTreeHelper.GetParent(element) as UIElement);
            receiver?.RaiseEvent(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton)
            {
                RoutedEvent = UIElement.MouseDownEvent,
                Source = element
            });
        }

        /// <summary>Raises the mouse wheel again on the target (by default the element's visual parent), so the enclosing view scrolls.</summary>
        public static void BubbleUpWouseWheel(this UIElement element, MouseWheelEventArgs e, UIElement target)
        {
            var receiver = target ?? (element == null ? null : VisualTreeHelper.GetParent(element) as UIElement);
            receiver?.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = element
            });
        }
    }
}
