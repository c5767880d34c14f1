using RT_ClientServerInterface;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A view model that receives the notifications the host sends to the document view it is
/// registered with (WpfDocumentView.RegisterServerViewNotificationHandler).
/// </summary>
public interface IServerViewNotificationHandler
{
    void ReceiveNotification(INotification notification);
}
