using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// A notification handler that passes the host's document notifications (IDocumentNotification) on to its callback; register it
	/// with the client (IClient.RegisterNotificationHandler).
	/// </summary>
	public class DocumentNotificationHandler : FilteredNotificationHandler<IDocumentNotification>
	{
		public DocumentNotificationHandler(NotificationHandlerCallback<IDocumentNotification> handler) : base(handler)
		{
		}
	}
}
