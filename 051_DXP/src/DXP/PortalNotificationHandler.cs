using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the portal connection's notifications (IPortalNotification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class PortalNotificationHandler : FilteredNotificationHandler<IPortalNotification>
	{
		public PortalNotificationHandler(NotificationHandlerCallback<IPortalNotification> handler) : base(handler)
		{
		}
	}
}
