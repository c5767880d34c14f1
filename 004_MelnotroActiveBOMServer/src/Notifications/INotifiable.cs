using RT_ClientServerInterface;

namespace Melnotro.ActiveBOM.Server.Notifications
{
    /// <summary>
    /// What the notification bus hands the host's notifications to (the open BOM documents).
    /// </summary>
    public interface INotifiable
    {
        void ReceiveNotification(INotification notification);
    }
}
