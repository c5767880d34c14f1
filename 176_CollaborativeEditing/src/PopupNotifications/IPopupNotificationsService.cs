using RT_ClientServerInterface;
using RT_HeadCollectManager;

using HostControls = RT_HostControls;

namespace PopupNotifications
{
    /// <summary>
    /// Shows and tracks popups anchored to host forms.
    /// </summary>
    public interface IPopupNotificationsService
    {
        /// <summary>
        /// Show popup near parent view
        /// </summary>
        /// <param name="notification">Notification information</param>
        /// <param name="parentView">Parent window to show popup</param>
        bool ShowPopup(PopupNotification notification, IExternalForm parentView);

        /// <summary>
        /// Closes the given notification's popup.
        /// </summary>
        void ClosePopup(PopupNotification notification);

        /// <summary>
        /// Update popup position, need to call notification id greateser then 0;
        /// </summary>
        bool UpdatePosition(PopupNotification notification);

        /// <summary>
        /// Check notif show/closed
        /// </summary>
        bool IsShown(PopupNotification notification);
        /// <summary>
        /// Resets the service's popup state.
        /// </summary>
        void Reset();
    }
}
