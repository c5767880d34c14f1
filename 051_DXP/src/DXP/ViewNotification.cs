using RT_ClientServerInterface;

namespace DXP
{
	/// <summary>
	/// The base of view notifications that carry their code and what the subclass adds
	/// (a primitive, a wave, a navigation target ...).
	/// </summary>
	public class ViewNotification : IViewNotification, INotification
	{
		private readonly int code;

		public ViewNotification(int argCode)
		{
			code = argCode;
		}

		public int GetCode()
		{
			return code;
		}
	}
}
