/*
 * Lets the user drag the content of the enclosing ScrollViewer with either the left or the right
 * mouse button. A press records the start point. A move beyond a dead zone captures the mouse and
 * sets a hand cursor on the window, and each later move scrolls by the pointer's travel since the
 * previous move. Releasing the button ends the drag. The ScrollViewer and Window are found up the
 * visual tree and cached.
 */
using Melnotro.Controls.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using ScrollViewer = Melnotro.Controls.Wpf.ScrollViewer;
using Window = System.Windows.Window;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Behaviors
{
    public class PanBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// Distance per axis that a press must travel before panning starts, so that plain clicks
        /// do not scroll.
        /// </summary>
        private const double Tolerance = 10;
        private ScrollViewer scrollViewer;
        private Window window;

        private Point currentMousePosition;
        private Point mouseDownPosition;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += MouseButtonDown;
            AssociatedObject.MouseLeftButtonUp += MouseButtonUp;
            AssociatedObject.MouseRightButtonDown += MouseButtonDown;
            AssociatedObject.MouseRightButtonUp += MouseButtonUp;
            AssociatedObject.MouseMove += MouseMove;

        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= MouseButtonDown;
            AssociatedObject.MouseLeftButtonUp -= MouseButtonUp;
            AssociatedObject.MouseRightButtonDown -= MouseButtonDown;
            AssociatedObject.MouseRightButtonUp -= MouseButtonUp;
            AssociatedObject.MouseMove -= MouseMove;
            base.OnDetaching();
        }

        private void MouseMove(object sender, MouseEventArgs e)
        {

            if (e.LeftButton != MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed) return;
            scrollViewer = scrollViewer ?? (scrollViewer = AssociatedObject.FindVisualParent<ScrollViewer>());
            if (scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Visible && scrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Visible) return;
            var newMousePosition = e.GetPosition(scrollViewer);
            if (!AssociatedObject.IsMouseCaptured)
            {
                // Example: a press at (100,100) and the pointer at (108,95) stay inside the
                // 10-unit zone on both axes, so nothing happens. At (112,95) X exceeds the zone
                // and the drag starts.
                var posMove = mouseDownPosition - newMousePosition;
                if (Math.Abs(posMove.X) <= Tolerance && Math.Abs(posMove.Y) <= Tolerance) return;
                window = window ?? AssociatedObject.FindVisualParent<Window>();
                window.Cursor = Cursors.Hand;
                AssociatedObject.CaptureMouse();
            }

            // Content follows the pointer: dragging 20 units right gives a delta X of -20 and
            // lowers the horizontal offset by 20. On the first captured move, currentMousePosition
            // still holds the press point, so the whole distance dragged so far is applied at
            // once.
            var mouseDelta = currentMousePosition - newMousePosition;
            scrollViewer.ScrollToHorizontalOffset(mouseDelta.X + scrollViewer.HorizontalOffset);
            scrollViewer.ScrollToVerticalOffset(mouseDelta.Y + scrollViewer.VerticalOffset);
            this.currentMousePosition = newMousePosition;
            e.Handled = true;
        }

        private void MouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a drag that captured the mouse is ended here.
            if (!AssociatedObject.IsMouseCaptured) return;
            this.scrollViewer = scrollViewer ?? (scrollViewer = AssociatedObject.FindVisualParent<ScrollViewer>());
            this.currentMousePosition = e.GetPosition(this.scrollViewer);
            AssociatedObject.ReleaseMouseCapture();
            window.Cursor = Cursors.Arrow;
            e.Handled = true;
        }

        private void MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.scrollViewer = scrollViewer ?? (scrollViewer = AssociatedObject.FindVisualParent<ScrollViewer>());
            this.mouseDownPosition = this.currentMousePosition = e.GetPosition(this.scrollViewer);
            e.Handled = true;
        }
    }
}
