using System.Collections.Generic;

namespace DXP
{
	/// <summary>
	/// The notification handlers a server module registers with the host's client: each handler
	/// registered once, all unregistered together (when the module stops or registers them anew).
	/// </summary>
	public class NotificationHandlers
	{
		private readonly List<IFilteredNotificationHandler> handlers = new List<IFilteredNotificationHandler>();

		public NotificationHandlers(ServerModule owner)
		{
			Owner = owner;
		}

		public ServerModule Owner { get; }

		public void RegisterHandler(IFilteredNotificationHandler handler)
		{
			handler.RegisterHandler();
			handlers.Add(handler);
		}

		public void UnregisterHandlers()
		{
			foreach (var handler in handlers)
			{
				handler.UnregisterHandler();
			}

			handlers.Clear();
		}
	}
}
