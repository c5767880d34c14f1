using System.Windows;

namespace Melnotro.Infrastructure.Wpf.Windows
{
    public delegate void WindowClosingEventHandler(object sender, WindowClosingEventArgs e);

    /// <summary>
    /// Events a window raises on its content. WindowClosing bubbles up from the element it is raised
    /// on, so the view that holds unsaved work, or any element above it, can cancel the close.
    /// </summary>
    public static class WindowEvents
    {
        public static readonly RoutedEvent WindowClosingEvent =
            EventManager.RegisterRoutedEvent("WindowClosing", RoutingStrategy.Bubble, typeof(WindowClosingEventHandler), typeof(WindowEvents));

        public static void AddWindowClosingHandler(DependencyObject element, WindowClosingEventHandler handler)
        {
            (element as UIElement)?.AddHandler(WindowClosingEvent, handler);
        }

        public static void RemoveWindowClosingHandler(DependencyObject element, WindowClosingEventHandler handler)
        {
            (element as UIElement)?.RemoveHandler(WindowClosingEvent, handler);
        }
    }

    /// <summary>
    /// Asks whether a window may close; a handler sets Cancel to keep it open.
    /// </summary>
    public class WindowClosingEventArgs : RoutedEventArgs
    {
        public WindowClosingEventArgs()
            : base(WindowEvents.WindowClosingEvent)
        {
        }

        public bool Cancel { get; set; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
        {
            ((WindowClosingEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
