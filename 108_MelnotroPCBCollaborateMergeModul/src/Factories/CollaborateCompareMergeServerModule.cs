using System;
using System.Text;
using Melnotro.PCB.CollaborateMerge.Module.DxpIntegration;
using Melnotro.PCB.CollaborateMerge.Module.Helpers;
using Melnotro.PCB.CollaborateMerge.Module.Infrastructure;
using Melnotro.PCB.CollaborateMerge.Module.Properties;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Melnotro.PCB.CollaborateMerge.Module.ViewModels;
using Melnotro.PCB.CollaborateMerge.Module.Views;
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
/// server module, when the user's licence holds the concurrent design feature; the panel form hosts
/// the panel's view over its view model, which shows the main page first. The host's document
/// notifications are handed to the repository and the panel's context, its VCS and board view
/// notifications to the page shown (to the repository while no panel is made).
/// </summary>
internal sealed class CollaborateCompareMergeServerModule : ServerModule
{
    private readonly Messenger messenger = new();
    private readonly CollaborateMergeRepository repository;
    private CollaborateCompareMergeServerView? serverView;
    private PanelViewModel? panel;

    public CollaborateCompareMergeServerModule(IClient client) : base(client, Consts.ServerModuleName)
    {
        repository = new CollaborateMergeRepository(messenger);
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

    protected override IServerView CreateServerViewImpl(string argName)
    {
        panel ??= new PanelViewModel(repository, messenger);
        return new CollaborateCompareMergeServerView(new CollaborateCompareMergeHostPanelForm(new PanelView { DataContext = panel }), argName, repository, Resources.PcbCollaborateMerge_Title);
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
            // The board already open gets no activating notification of its own; the panel's
            // pages read the board's state when they are made.
            repository.StoreBoardInformation(view?.GetOwnerDocument());
            repository.ActivateBoard();
            serverView = (CollaborateCompareMergeServerView)CreateServerView(Consts.ServerModulePanelName);
            Client.AddServerView(serverView);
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
                ToPanelOrRepository(p => p.OnVcsStatusChanged(), repository.NotifyVcsStatusChanged);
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
                        ToPanelOrRepository(p => p.OnViewCameraChanged(), repository.NotifyViewCameraChanged);
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ViewCurrentLayerChanged:
                        ToPanelOrRepository(p => p.OnViewCurrentLayerChanged(), repository.NotifyViewCurrentLayerChanged);
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ViewSingleLayerModeChanged:
                        ToPanelOrRepository(p => p.OnViewSingleLayerModeChanged(), repository.NotifyViewSingleLayerModeChanged);
                        break;
                    case PCBNotifications.Consts.cPCBNotification_ShowDifferenceOverlayChanged:
                        ToPanelOrRepository(p => p.OnShowDifferenceOverlayChanged(), repository.NotifyShowDifferenceOverlayChanged);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// The page shown tells the repository itself (the main page first notifies the engine).
    /// </summary>
    private void ToPanelOrRepository(Action<PanelViewModel> toPanel, Action toRepository)
    {
        if (panel != null)
            toPanel(panel);
        else
            toRepository();
    }
}
