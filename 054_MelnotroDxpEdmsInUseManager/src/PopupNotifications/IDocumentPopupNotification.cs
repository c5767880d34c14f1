/*
 * Exposes which remote user a document popup concerns and that user's action.
 */
using Melnotro.Dxp.Edms.InUseManager.Model;

namespace Melnotro.Dxp.Edms.InUseManager.PopupNotifications
{
    public interface IDocumentPopupNotification
    {
        RemoteUserInfo RemoteUserInfo { get; }
        RemoteUserAction RemoteAction { get; }
    }
}
