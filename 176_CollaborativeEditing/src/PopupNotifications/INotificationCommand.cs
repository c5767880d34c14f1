/*
 * Defines a popup command button with a header and a default flag.
 */
namespace PopupNotifications
{
    public interface INotificationCommand
    {
        string Header { get; set; }

        bool IsDefault { get; set; }
    }
}
