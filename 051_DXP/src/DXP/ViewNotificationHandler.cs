using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the view notifications (IViewNotification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class ViewNotificationHandler : FilteredNotificationHandler<IViewNotification>
	{
		public ViewNotificationHandler(NotificationHandlerCallback<IViewNotification> handler) : base(handler)
		{
		}
	}
}
