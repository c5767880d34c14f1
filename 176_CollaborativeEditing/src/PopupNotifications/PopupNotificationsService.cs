using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;

namespace PopupNotifications
{
    /// <summary>
    /// Keeps the popups shown, each with the host form it is shown over and the rectangle it was
    /// last placed at; a notification's close command closes its popup.
    /// </summary>
    public class PopupNotificationsService : IPopupNotificationsService
    {
        private readonly Dictionary<PopupNotification, Melnotro.Controls.Wpf.WindowPlacement.Rect?> shown =
            new Dictionary<PopupNotification, Melnotro.Controls.Wpf.WindowPlacement.Rect?>();

        public bool ShowPopup(PopupNotification notification, IExternalForm parentView)
        {
            if (notification == null || parentView == null || shown.ContainsKey(notification))
            {
                return false;
            }

            shown[notification] = notification.GetDockingElementRectangle();
            notification.CloseRequested += ClosePopup;
            return true;
        }

        public void ClosePopup(PopupNotification notification)
        {
            if (notification != null && shown.Remove(notification))
            {
                notification.CloseRequested -= ClosePopup;
            }
        }

        public bool UpdatePosition(PopupNotification notification)
        {
            if (notification == null || !shown.ContainsKey(notification))
            {
                return false;
            }

            shown[notification] = notification.GetDockingElementRectangle();
            return true;
        }

        public bool IsShown(PopupNotification notification) => notification != null && shown.ContainsKey(notification);

        public void Reset()
        {
            foreach (var notification in shown.Keys.ToList())
            {
                ClosePopup(notification);
            }
        }
    }
}
