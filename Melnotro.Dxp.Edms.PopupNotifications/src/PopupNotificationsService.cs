/*
 * Tracks which popup notifications are shown and stores each one's docking-element rectangle. When
 * a notification is shown it is subscribed to CloseRequested, so that request removes it again.
 * ShowPopup, ClosePopup and Reset keep dictionary entries and event subscriptions paired, so each
 * tracked notification has one handler.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.WindowPlacement;
using RT_ClientServerInterface;

namespace Melnotro.Dxp.Edms.PopupNotifications
{
    /// <summary>
    /// Keeps the popups shown per notification with the rectangle each was last placed at; a notification's close command closes its popup.
    /// </summary>
    internal class PopupNotificationsService : IPopupNotificationsService
    {
        private readonly Dictionary<PopupNotification, Rect?> shown = new Dictionary<PopupNotification, Rect?>();

        public bool ShowPopup(PopupNotification notification, IServerDocumentView parentView)
        {
            // A notification that is already shown is refused rather than re-added, which also
            // keeps CloseRequested from getting a second handler.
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
            if (shown.Remove(notification))
            {
                notification.CloseRequested -= ClosePopup;
            }
        }

        public bool UpdatePosition(PopupNotification notification)
        {
            if (!shown.ContainsKey(notification))
            {
                return false;
            }

            shown[notification] = notification.GetDockingElementRectangle();
            return true;
        }

        public bool IsShown(PopupNotification notification) => notification != null && shown.ContainsKey(notification);

        public void Reset()
        {
            // Copying the keys first lets ClosePopup remove entries during the loop without
            // breaking the enumeration.
            foreach (var notification in shown.Keys.ToList())
            {
                ClosePopup(notification);
            }
        }
    }
}
