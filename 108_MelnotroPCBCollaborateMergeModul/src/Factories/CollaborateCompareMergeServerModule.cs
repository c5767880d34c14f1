using System.Text;
using Melnotro.PCB.CollaborateMerge.Module.DxpIntegration;
using Melnotro.PCB.CollaborateMerge.Module.Helpers;
using Melnotro.PCB.CollaborateMerge.Module.Infrastructure;
using Melnotro.PCB.CollaborateMerge.Module.Properties;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using DXP;
using Infrastructure.Messaging.Implementation;
using PCBNotifications;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using Consts = Melnotro.PCB.CollaborateMerge.Module.Infrastructure.Consts;

namespace Melnotro.PCB.CollaborateMerge.Module.Factories;

/// <summary>
/// The plug-in's server module (not in the first commit; written from its callers): its command
/// shows the compare-and-merge panel, registered on first use with the repository over the PCB
/// server module, when the user's licence holds the concurrent design feature. The host's document,
/// VCS and board view notifications are handed to the repository and the panel's context.
/// </summary>
internal sealed class CollaborateCompareMergeServerModule : ServerModule
{
    private readonly CollaborateMergeRepository repository = new(new Messenger());
    private CollaborateCompareMergeServerView? serverView;

    public CollaborateCompareMergeServerModule(IClient client) : base(client, Consts.ServerModuleName)
    {
        Logger.Initialize();
    }

    protected override IServerDocument? NewDocumentInstance(string kind, string fileName)
    {
        // This module opens no documents of its own.
        return null;
    }

    protected override void InitializeCommands()
    {
        CommandLauncher.RegisterCommand(Consts.ShowPanelCommandName, ShowPanel, null);
    }

    /// <summary>
    /// The panel holds no WPF content of its own: the tree has no view for its pages.
    /// </summary>
    protected override IServerView CreateServerViewImpl(string argName)
    {
        return new CollaborateCompareMergeServerView(new CollaborateCompareMergeHostPanelForm(), argName, repository, Resources.PcbCollaborateMerge_Title);
    }

    private void ShowPanel(IServerDocumentView view, StringBuilder parameters)
    {
        if (Edms.GetDxpServerManager()?.GetUserInfo()?.FeatureAllowed(Consts.FeatureName) != true)
        {
            Logger.Warn($"{Consts.ShowPanelCommandName}: {Consts.FeatureName} is not licensed");
            return;
        }

        if (serverView == null)
        {
            repository.Initialize(Client.GetServerModuleByName("PCB"));
            serverView = (CollaborateCompareMergeServerView)CreateServerView(Consts.ServerModulePanelName);
            Client.AddServerView(serverView);
            // The board already open gets no activating notification of its own.
            repository.StoreBoardInformation(view?.GetOwnerDocument());
            repository.ActivateBoard();
            serverView.SetLastAvailableState(DxpHelper.IsPcbDocument(view?.GetOwnerDocument()));
        }

        Client.GetGUIManager()?.SetPanelVisibleInCurrentForm(Consts.ServerModulePanelName, true);
    }

    public override void ReceiveNotification(INotification argNotification)
    {
        base.ReceiveNotification(argNotification);
        switch (argNotification)
        {
            case IVCSNotification vcsNotification when vcsNotification.GetCode() == RT_ClientServerInterface.Consts.cVCSStatusChanged:
                repository.NotifyVcsStatusChanged();
                break;
            case IDocumentNotification documentNotification:
                var document = documentNotification.GetServerDocument();
                switch (documentNotification.GetCode())
                {
                    case RT_ClientServerInterface.Consts.cDocumentActivating:
                        repository.IsInitializeDocumentData(document);
                        serverView?.SetLastAvailableState(DxpHelper.IsPcbDocument(document));
                        break;
                    case RT_ClientServerInterface.Consts.cDocumentClosing:
                        repository.UnloadDocumentData(document);
                        break;
                    case RT_ClientServerInterface.Consts.cDocumentSaved:
                        repository.UpdateDocumentSavedState(document);
                        break;
                    case RT_ClientServerInterface.Consts.cDocumentModifiedChanged:
                        repository.UpdateDocumentModificationState(document);
                        break;
                }
                break;
            case IPCBNotification pcbNotification:
                switch (pcbNotification.GetCode())
                {
                    case PCBNotifications.Consts.cPCBNotification_ViewCameraChanged:
                        repository.NotifyViewCameraChanged();
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ViewCurrentLayerChanged:
                        repository.NotifyViewCurrentLayerChanged();
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ViewSingleLayerModeChanged:
                        repository.NotifyViewSingleLayerModeChanged();
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ShowDifferenceOverlayChanged:
                        repository.NotifyShowDifferenceOverlayChanged();
                        break;
                }
                break;
        }
    }
}
