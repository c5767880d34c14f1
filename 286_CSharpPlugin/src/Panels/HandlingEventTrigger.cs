using System;
using System.Windows;
using System.Windows.Interactivity;

namespace CSharpPlugin.Panels
{
    /// <summary>
    /// This is a helper Behavior that allows the WPF PropertyGrid attached to the event to handle all the UI events internally so that the DLL's main window doesn't get these events.
    /// </summary>
    public class HandlingEventTrigger : System.Windows.Interactivity.EventTrigger
    {
        protected override void OnEvent(EventArgs eventArgs)
        {
            if (eventArgs is RoutedEventArgs routedEventArgs)
            {
                // Routed events are marked handled before the trigger's actions run, so they stop
                // bubbling to outer elements.
                routedEventArgs.Handled = true;
            }
            base.OnEvent(eventArgs);
        }
    }
}
