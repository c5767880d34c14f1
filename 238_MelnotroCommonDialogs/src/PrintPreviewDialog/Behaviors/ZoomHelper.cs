/*
 * Zooms a ScrollViewer's content through bound commands while keeping the point under the mouse
 * fixed, and scrolls the content sideways by the wheel delta. Both ProcessZoom overloads expect
 * the viewer's content to be a Canvas whose first Canvas child holds a Canvas as its first
 * element. That innermost canvas is measured before and after the command, and the viewer is
 * re-scrolled by the size ratio.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MouseWheelEventArgs = System.Windows.Input.MouseWheelEventArgs;
using ScrollViewer = Melnotro.Controls.Wpf.ScrollViewer;
using Canvas = System.Windows.Controls.Canvas;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Behaviors
{
    internal static class ZoomHelper
    {
        public static void ProcessZoom(object sender, KeyEventArgs e, ScrollViewer scrollViewer, ICommand zoomInCommand, ICommand zoomOutCommand)
        {
            if (scrollViewer is null || !scrollViewer.IsVisible) return;

            var child = scrollViewer.Content as Canvas;
            var innerChild = child?.Children.OfType<UIElement>()
                .FirstOrDefault(c => c is Canvas) as Canvas;
            var element = innerChild?.Children.OfType<UIElement>().FirstOrDefault() as Canvas;
            // Key events carry no pointer position, so the current mouse position is read from the
            // Mouse class.
            Point elementMousePosition = Mouse.GetPosition(element);
            Point mousePosition = Mouse.GetPosition(scrollViewer);
            // Sizes are captured before the command runs, so their ratio to the post-zoom size
            // gives the scale factor.
            var oldWidth = element?.ActualWidth ?? 0;
            var oldHeight = element?.ActualHeight ?? 0;

            // PageDown zooms out and PageUp zooms in, and each command receives the sender as its
            // parameter. Even when no command runs, layout is refreshed and the key is marked
            // handled.
            if (e.Key == Key.PageDown && zoomOutCommand != null && zoomOutCommand.CanExecute(sender))
            {
                zoomOutCommand.Execute(sender);
            }

            if (e.Key == Key.PageUp && zoomInCommand != null && zoomInCommand.CanExecute(sender))
            {
                zoomInCommand.Execute(sender);
            }

            // Forces measure and arrange so that ActualWidth, ActualHeight and the computed scroll
            // bar visibility reflect the new zoom before they are read.
            scrollViewer.UpdateLayout();
            if (scrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible ||
                scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                var transform = element.TransformToAncestor(child);
                var scaleTransform = new ScaleTransform(element.ActualWidth / oldWidth, element.ActualHeight / oldHeight);
                // Example: the pointer at x 100 in the element maps to x 100 in the outer canvas.
                // Doubling the width from 500 to 1000 moves that point to 200. With the pointer 80
                // units into the viewer, the horizontal offset becomes 120, which keeps the same
                // content under the pointer.
                var mouseDelta = scaleTransform.Transform(transform.Transform(elementMousePosition)) - mousePosition;

                scrollViewer.ScrollToHorizontalOffset(mouseDelta.X);
                scrollViewer.ScrollToVerticalOffset(mouseDelta.Y);
            }

            e.Handled = true;
        }

        public static void ProcessZoom(object sender, MouseWheelEventArgs e, ScrollViewer scrollViewer, ICommand zoomInCommand, ICommand zoomOutCommand)
        {
            if (scrollViewer is null || !scrollViewer.IsVisible) return;

            var child = scrollViewer.Content as System.Windows.Controls.Canvas;
            var innerChild = child?.Children.OfType<UIElement>()
                .FirstOrDefault(c => c is System.Windows.Controls.Canvas) as System.Windows.Controls.Canvas;
            var element = innerChild?.Children.OfType<UIElement>().FirstOrDefault() as System.Windows.Controls.Canvas;
            Point elementMousePosition = e.GetPosition(element);
            Point mousePosition = e.GetPosition(scrollViewer);
            var oldWidth = element?.ActualWidth ?? 0;
            var oldHeight = element?.ActualHeight ?? 0;

            // Unlike the key overload, a wheel turn whose command is missing or cannot execute
            // returns without refreshing layout or marking the event handled. A zero delta runs no
            // command but may still re-scroll, and it is handled.
            if (e.Delta > 0)
            {
                if (zoomInCommand == null || !zoomInCommand.CanExecute(sender)) return;
                zoomInCommand.Execute(sender);
            }

            if (e.Delta < 0)
            {
                if (zoomOutCommand == null || !zoomOutCommand.CanExecute(sender)) return;
                zoomOutCommand.Execute(sender);
            }

            scrollViewer.UpdateLayout();
            if (scrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible ||
                scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                var transform = element.TransformToAncestor(child);
                var scaleTransform = new ScaleTransform(element.ActualWidth / oldWidth, element.ActualHeight / oldHeight);
                var mouseDelta = scaleTransform.Transform(transform.Transform(elementMousePosition)) - mousePosition;

                scrollViewer.ScrollToHorizontalOffset(mouseDelta.X);
                scrollViewer.ScrollToVerticalOffset(mouseDelta.Y);
            }

            e.Handled = true;
        }

        public static void ProcessHorizontalScroll(object sender, MouseWheelEventArgs e, ScrollViewer scrollViewer)
        {
            if (scrollViewer is null || !scrollViewer.IsVisible || scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Visible) return;
            // Example: an offset of 50 with a delta of -120 gives -70, which is clamped to 0. A
            // delta of 120 gives 170, capped at ScrollableWidth.
            var newOffset = scrollViewer.HorizontalOffset + e.Delta;
            newOffset = System.Math.Max(newOffset, 0);
            newOffset = System.Math.Min(newOffset, scrollViewer.ScrollableWidth);
            scrollViewer.ScrollToHorizontalOffset(newOffset);
            e.Handled = true;
        }
    }
}
