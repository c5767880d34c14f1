/*
 * Document view for the Sim Data navigator; after the base view is built from form, name, owner
 * document and caption, it registers the given handler for server view notifications.
 */
using DXP;
using RT_ClientServerInterface;
using SDFInterfaces;
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.SimData.DocumentViews;

public class TsdfNavigatorView : WpfDocumentView, ISDFNavigatorViewInterface
{
    public TsdfNavigatorView(ServerPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument, IServerViewNotificationHandler handle, string argCaption = null)
        : base(argFrm, argViewName, argOwnerDocument, argCaption)
    {
        RegisterServerViewNotificationHandler(handle);
    }
}
