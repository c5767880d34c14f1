namespace RT_ClientServerInterface;

/// <summary>
/// Marks a notification that a server sends as a message of its own (the Constraints Manager's
/// and the variant manager's document messages) rather than one of the client's.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
public interface INotificationMessage
{
}
