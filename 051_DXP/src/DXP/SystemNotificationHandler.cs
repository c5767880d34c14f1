using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the host's system notifications (ISystemNotification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class SystemNotificationHandler : FilteredNotificationHandler<ISystemNotification>
	{
		public SystemNotificationHandler(NotificationHandlerCallback<ISystemNotification> handler) : base(handler)
		{
		}
	}
}
