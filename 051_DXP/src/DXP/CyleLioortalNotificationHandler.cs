using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the portal connection's notifications (ICyleLioortalNotification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class CyleLioortalNotificationHandler : FilteredNotificationHandler<ICyleLioortalNotification>
	{
		public CyleLioortalNotificationHandler(NotificationHandlerCallback<ICyleLioortalNotification> handler) : base(handler)
		{
		}
	}
}
