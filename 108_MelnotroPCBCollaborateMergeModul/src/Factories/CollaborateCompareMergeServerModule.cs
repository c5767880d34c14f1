using System.Text;
using Melnotro.PCB.CollaborateMerge.Module.DxpIntegration;
using Melnotro.PCB.CollaborateMerge.Module.Infrastructure;
using Melnotro.PCB.CollaborateMerge.Module.Properties;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using DXP;
using Infrastructure.Messaging.Implementation;
using RT_ClientServerInterface;
using Consts = Melnotro.PCB.CollaborateMerge.Module.Infrastructure.Consts;

namespace Melnotro.PCB.CollaborateMerge.Module.Factories;

/// <summary>
/// The plug-in's server module (not in the first commit; written from its callers): its command
/// shows the compare-and-merge panel, registered on first use with the repository over the PCB
/// server module, when the user's licence holds the concurrent design feature.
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
        }

        Client.GetGUIManager()?.SetPanelVisibleInCurrentForm(Consts.ServerModulePanelName, true);
    }
}
