/*
 * Moves keyboard focus to a WPF element, retrying once through the dispatcher if the first attempt
 * fails.
 */
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace CollaborativeEditing.Helpers
{
    public static class FocusHelper
    {
        public static void FocusElement(FrameworkElement element)
        {
            if (!element.Focus())
            {
                // The retry runs at Input priority and its result is not checked.
                element.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)(() => { element.Focus(); }));
            }
        }
    }
}
