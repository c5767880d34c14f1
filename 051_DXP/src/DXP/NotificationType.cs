namespace DXP
{
	/// <summary>
	/// The codes of the view notifications that plug-ins broadcast to the client (see
	/// <see cref="ViewNotification"/>) to ask the host for a screen.
	/// </summary>
	public enum NotificationType
	{
		OpenMyAccount
	}
}
