using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the server's EDM notifications (IEDM_Notification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class EdmNotificationHandler : FilteredNotificationHandler<IEDM_Notification>
	{
		public EdmNotificationHandler(NotificationHandlerCallback<IEDM_Notification> handler) : base(handler)
		{
		}
	}
}
