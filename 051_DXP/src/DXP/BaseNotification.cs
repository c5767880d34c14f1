using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// The base of typed notifications: a type name (often the GUID of the notification's
	/// interface), a code and an optional data object, as the host hands them to handlers
	/// registered for that type.
	/// </summary>
	public class BaseNotification : INotification, ITypedNotification
	{
		private readonly string notificationType;
		private readonly int code;
		private readonly object data;

		public BaseNotification(string argNotificationType, int argCode, object argData)
		{
			notificationType = argNotificationType;
			code = argCode;
			data = argData;
		}

		public int GetCode()
		{
			return code;
		}

		public string GetNotificationType()
		{
			return notificationType;
		}

		public int GetNotificationCode()
		{
			return code;
		}

		public object GetNotificationData()
		{
			return data;
		}
	}
}
