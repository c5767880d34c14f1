using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf.WindowPlacement;

namespace Melnotro.Dxp.Edms.PopupNotifications
{
    /// <summary>
    /// One popup anchored to a document view: its title and text, the rectangle it points at
    /// (asked each time it is placed) and where it sits when there is none. Its close command asks
    /// whoever shows it to close it.
    /// </summary>
    public abstract class PopupNotification
    {
        private readonly Func<Rect> dockingElementRectangleFunc;

        protected PopupNotification(Func<Rect> dockingElementRectangleFunc, PopupNotificationPlacement noPlacement)
        {
            this.dockingElementRectangleFunc = dockingElementRectangleFunc;
            NoPlacement = noPlacement;
            CloseCommand = new CloseNotificationCommand(this);
        }

        public string Title { get; protected set; }

        public string Message { get; protected set; }

        public PopupNotificationPlacement NoPlacement { get; }

        public ICommand CloseCommand { get; }

        public event Action<PopupNotification> CloseRequested;

        /// <summary>The rectangle the popup points at, or null when it has none.</summary>
        public Rect? GetDockingElementRectangle() => dockingElementRectangleFunc?.Invoke();

        private sealed class CloseNotificationCommand : ICommand
        {
            private readonly PopupNotification notification;

            public CloseNotificationCommand(PopupNotification notification)
            {
                this.notification = notification;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => notification.CloseRequested?.Invoke(notification);
        }
    }
}
