/*
 * Routes zoom and horizontal-scroll input to a ScrollViewer found by name around the attached
 * element. Page Up, Page Down and Ctrl+wheel go to ZoomHelper.ProcessZoom, which runs the bound
 * zoom commands, and Shift+wheel goes to ZoomHelper.ProcessHorizontalScroll. The target names and
 * commands are dependency properties read on each event, so rebinding them takes effect at the
 * next key press or wheel turn.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;
using Canvas = System.Windows.Controls.Canvas;
using Mouse = System.Windows.Input.Mouse;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Behaviors
{
    public class PassScrollToControlBehavior : Behavior<UIElement>
    {
        public static readonly DependencyProperty ParentControlNameProperty = DependencyProperty.Register("ParentControlName", typeof(string), typeof(PassScrollToControlBehavior), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ChildControlNameProperty = DependencyProperty.Register("ChildControlName", typeof(string), typeof(PassScrollToControlBehavior), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ZoomInCommandProperty = DependencyProperty.Register("ZoomInCommand", typeof(ICommand), typeof(PassScrollToControlBehavior), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ZoomOutCommandProperty = DependencyProperty.Register("ZoomOutCommand", typeof(ICommand), typeof(PassScrollToControlBehavior), new FrameworkPropertyMetadata(null));

        public string ParentControlName
        {
            get => (string)GetValue(ParentControlNameProperty);
            set => SetValue(ParentControlNameProperty, value);
        }

        public string ChildControlName
        {
            get => (string)GetValue(ChildControlNameProperty);
            set => SetValue(ChildControlNameProperty, value);
        }

        public ICommand ZoomInCommand
        {
            get => (ICommand)GetValue(ZoomInCommandProperty);
            set => SetValue(ZoomInCommandProperty, value);
        }

        public ICommand ZoomOutCommand
        {
            get => (ICommand)GetValue(ZoomOutCommandProperty);
            set => SetValue(ZoomOutCommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Preview (tunneling) events reach this behavior before the inner ScrollViewer's own
            // wheel and key handling, so a handled zoom or sideways scroll is not also processed
            // as a normal scroll.
            AssociatedObject.PreviewMouseWheel += PreviewMouseWheel;
            AssociatedObject.PreviewKeyDown += PreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= PreviewMouseWheel;
            AssociatedObject.PreviewKeyDown -= PreviewKeyDown;
            base.OnDetaching();
        }

        private void PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.PageDown && e.Key != Key.PageUp) return;
            // A non-empty ChildControlName selects a named descendant; otherwise the ScrollViewer
            // is looked up among the ancestors using ParentControlName.
            var test = !string.IsNullOrEmpty(ChildControlName)
                ? AssociatedObject.GetDescendantByTypeAndName<ScrollViewer>(ChildControlName)
                : AssociatedObject.FindParent<ScrollViewer>(ParentControlName);
            if (test is null) return;
            // The key acts only on the viewer under the pointer; otherwise the event is left
            // unhandled.
            if (!test.IsMouseOver) return;
            if (e.Key == Key.PageDown || e.Key == Key.PageUp)
            {
                ZoomHelper.ProcessZoom(sender, e, test, ZoomInCommand, ZoomOutCommand);
            }
        }

        private void PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var isActiveZoom = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            var isActiveScroll = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            // With neither Ctrl nor Shift held, the wheel event is left unhandled for normal wheel
            // processing.
            if (!isActiveZoom && !isActiveScroll)
            {
                return;
            }

            // Unlike the key handler, this looks only for the named descendant; ParentControlName
            // is not used here.
            var test = AssociatedObject.GetDescendantByTypeAndName<ScrollViewer>(ChildControlName);
            if (test is null) return;
            if (!test.IsMouseOver) return;

            // When Ctrl and Shift are both held, zoom takes precedence.
            if (isActiveZoom)
            {
                // The ScrollViewer that is zoomed and scrolled is the one found by name.
                ZoomHelper.ProcessZoom(sender, e, test, ZoomInCommand, ZoomOutCommand);
            }
            else if (isActiveScroll)
            {
                ZoomHelper.ProcessHorizontalScroll(sender, e, test);
            }
        }
    }
}
