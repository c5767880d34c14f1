using System;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// The method a FilteredNotificationHandler calls with each notification of its type.
	/// </summary>
	public delegate void NotificationHandlerCallback<in T>(T notification);

	/// <summary>
	/// A notification handler that the host calls only for the notifications its filter names
	/// (code, type, server, parameter) and that passes on to its callback only those that are a
	/// <typeparamref name="T"/>. Build the filter with the With methods, then RegisterHandler;
	/// UnregisterHandler or Dispose stops it.
	/// </summary>
	public class FilteredNotificationHandler<T> : IFilteredNotificationHandler where T : class
	{
		private readonly NotificationHandlerCallback<T> callback;
		private readonly List<string> conditions = new List<string>();
		private bool registered;

		public FilteredNotificationHandler(NotificationHandlerCallback<T> handler)
		{
			callback = handler ?? throw new ArgumentNullException(nameof(handler));
		}

		/// <summary>
		/// The conditions in the order they were added, joined by ';', each as Name=Value.
		/// </summary>
		public string Filter => string.Join(";", conditions);

		public IFilteredNotificationHandler WithServer(IServerModule server)
		{
			conditions.Add("Server=" + server.GetModuleName());
			return this;
		}

		public IFilteredNotificationHandler WithParameter(string parameterName, string parameterValue)
		{
			conditions.Add("Parameter." + parameterName + "=" + parameterValue);
			return this;
		}

		public IFilteredNotificationHandler WithType(string type)
		{
			conditions.Add("Type=" + type);
			return this;
		}

		public IFilteredNotificationHandler WithCode(int codes)
		{
			conditions.Add("Code=" + codes);
			return this;
		}

		public void RegisterHandler()
		{
			if (registered)
				return;

			GlobalVars.Client.RegisterFilteredNotificationHandler(this, Filter);
			registered = true;
		}

		public void UnregisterHandler()
		{
			if (!registered)
				return;

			registered = false;
			GlobalVars.Client?.UnregisterNotificationHandler(this);
		}

		public void HandleNotification(INotification argNotification)
		{
			if (argNotification is T notification)
				callback(notification);
		}

		public void Dispose()
		{
			UnregisterHandler();
		}
	}
}
