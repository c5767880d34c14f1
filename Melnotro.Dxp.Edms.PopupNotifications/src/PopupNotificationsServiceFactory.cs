/*
 * Creates a new popup notification service on each call, exposed only through its interface.
 */
namespace Melnotro.Dxp.Edms.PopupNotifications
{
    public static class PopupNotificationsServiceFactory
    {
        public static IPopupNotificationsService Create() => new PopupNotificationsService();
    }
}
