using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf.WindowPlacement;

namespace PopupNotifications
{
    /// <summary>
    /// One popup anchored to a document view: title, message, the commands it offers, whether it
    /// points with an arrow, the rectangle it points at (asked each time it is placed) and where it
    /// sits without one. Its close command asks whoever shows it to close it.
    /// </summary>
    public abstract class PopupNotification
    {
        private readonly Func<Rect> dockingElementRectangleFunc;

        protected PopupNotification(Func<Rect> dockingElementRectangleFunc, PopupNotificationPlacement placement = PopupNotificationPlacement.BottomCenter)
        {
            this.dockingElementRectangleFunc = dockingElementRectangleFunc;
            Placement = placement;
            CloseCommand = new SimpleNotificationCommand(() => CloseRequested?.Invoke(this));
        }

        public string Title { get; protected set; }

        public virtual string Message { get; protected set; }

        public bool ShowArrow { get; protected set; } = true;

        public PopupNotificationPlacement Placement { get; }

        public IList<INotificationCommand> Commands { get; protected set; } = new List<INotificationCommand>();

        public ICommand CloseCommand { get; }

        public event Action<PopupNotification> CloseRequested;

        /// <summary>The rectangle the popup points at, or null when it has none.</summary>
        public Rect? GetDockingElementRectangle() => dockingElementRectangleFunc?.Invoke();
    }
}
