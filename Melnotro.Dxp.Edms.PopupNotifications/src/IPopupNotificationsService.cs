using RT_ClientServerInterface;

namespace Melnotro.Dxp.Edms.PopupNotifications
{
    /// <summary>
    /// Shows and tracks popups anchored to document views.
    /// </summary>
    public interface IPopupNotificationsService
    {
        /// <summary>Shows the popup in the given view; false when it could not be shown.</summary>
        bool ShowPopup(PopupNotification notification, IServerDocumentView parentView);

        void ClosePopup(PopupNotification notification);

        /// <summary>Places a shown popup again at its notification's rectangle.</summary>
        bool UpdatePosition(PopupNotification notification);

        bool IsShown(PopupNotification notification);

        /// <summary>Closes every popup the service shows.</summary>
        void Reset();
    }
}
