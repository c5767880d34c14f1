/*
 * Drives the collaboration panel. On server-connection, login and active-document events it
 * recomputes one CoDesignerPanelState, IsServerConnection and the workspace connections shown.
 * UpdateState picks the state through an ordered cascade of checks, and whenever the state
 * changes, HomeViewModel is told whether collaboration is supported and is re-initialised. The
 * constructor runs UpdateState without fetching workspaces and marks the update as pending, so the
 * first read of State repeats it with the fetch. The commands hand sign-in, vault login and
 * workspace creation to the host application, or open registration, upgrade and learn-more URLs
 * through the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using DXP;

using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.EDM;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Melmedex.Collaboration.Panel.UI;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Designer.Mechatronic.Contracts.Composition;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

[Export(typeof(MainViewModel))]
public class MainViewModel : BaseViewModel
{
    private readonly IServerConnectionService serverConnectionService;
    private readonly IProjectManagerService projectManagerService;
    private readonly IUserManagerService userManagerService;
    private readonly Melnotro.Designer.Mechatronic.Contracts.IServerConnectionService serverConnectionServiceContracts;

    public const string DesignSpaceSectionNameURLs = "URLs";
    public const string DesignSpaceMelnotro365 = "Melnotro365";
    public const string A365TryConcordPro = "A365TryConcordPro";
    public const string A365SignUp = "A365SignUp";
    /// <summary>
    /// Appended after a "/" to the base URL that OnLearnMore reads from product info.
    /// </summary>
    public const string LearnModeCoDesignerSubPath = "collaboration#MCAD?utm_source=melnotro-designer-app&utm_medium=referral&utm_campaign=ad-a365-intro&utm_content=mcad-panel";

    /// <summary>
    /// True when the last UpdateState ran while logged in but skipped the workspace fetch. The
    /// State getter sees it and reruns UpdateState with the fetch.
    /// </summary>
    private bool updateStatePending;
    private CoDesignerPanelState state;
    /// <summary>
    /// Guards Initialize against re-entry.
    /// </summary>
    private bool initialising;
    private bool isServerConnaction;
    /// <summary>
    /// Starts as an empty array, not null, so bindings and WorkspacesColumns have a value before
    /// the first fetch.
    /// </summary>
    private WorkspaceConnectionViewModel[] workspaceConnections = Array.Empty<WorkspaceConnectionViewModel>();
    [ImportingConstructor]
    public MainViewModel(IComponentCompositionService compositionService)
    {
        var userActionsService = compositionService.Resolve<IUserActionsServiceEdb>();
        projectManagerService = compositionService.Resolve<IProjectManagerService>();
        userManagerService = compositionService.Resolve<IUserManagerService>();
        // Sets the user actions service up for a PCB host and the Mcad repository domain. The
        // service is not kept after this.
        userActionsService.Initialize(new Designer.Mechatronic.Contracts.CollaborationUiConfiguration
        {
            HostApplication = Designer.Mechatronic.Contracts.HostingApplicationType.PCB,
            RepositoryDomain = Designer.Mechatronic.Contracts.RepositoryDomain.Mcad

        });
        // A second connection service from the contracts namespace. It is used here only for the
        // multi-board feature check in UpdateState.
        serverConnectionServiceContracts = compositionService.Resolve<Designer.Mechatronic.Contracts.IServerConnectionService>();

        serverConnectionService = compositionService.Resolve<IServerConnectionService>();
        serverConnectionService.ServerConnectionChanged += ServerConnectionChangedHandler;
        serverConnectionService.LoggedStateChanged += ServerConnectionServiceLoggedStateChanged;
        projectManagerService.ActiveDocumentChanged += ProjectManagerService_ActiveDocumentChanged;

        // Runs before HomeViewModel is resolved, so any UpdateHomeViewModel call inside it does
        // nothing. Passing false skips the workspace fetch and, when logged in, sets
        // updateStatePending.
        UpdateState(false);

        SignInToValutCommand = new Command(
            o => SignInToValut());

        SignInCommand = new Command(
            o => { OnSignIn(); });

        CreateWorkspaceCommand = new Command(o => CreateWorkspace());

        RegisterCommand = new Command(o => OnRegister());

        LearnMoreCommand = new Command(o => OnLearnMore());

        UpgradeToProCommand = new Command(o => OnUpgradeToProCommand());

        HomeViewModel = compositionService.Resolve<HomeViewModel>();
        // Fills the gap left by the early UpdateState. The value is taken straight from the
        // service rather than from State.
        UpdateHomeViewModel(serverConnectionService.CollaborationSupport);
    }

    private static void SignInToValut()
    {
        // Returns when an enterprise vault is already available. Otherwise it asks the
        // EDMSInterface module to log in through the message router and ignores the response.
        if (DXP.IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager()) != null)
        {
            return;
        }

        string response = null;
        DXP.Utils.MessageRouterSendCommandToModule("EDMSInterface:LoginToDXPServer", ref response, null);
    }

    private static void OnSignIn()
    {
        var dxpClient = DXP.GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher;
        var strResp = string.Empty;
        // The response written into strResp is not read.
        dxpClient.SendMessage("EDMSInterface:Signin", ref strResp, null);
    }
    private static void OnRegister()
    {
        var url = DXP.IClientHelper.GetDXPPortal(DXP.GlobalVars.Client).GetPRT_GlobalServiceUrl(A365SignUp);

        // When no sign-up URL is configured, nothing opens.
        if (url != null)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
    public static void OnLearnMore()
    {
        // Reads the base URL from the "URLs" section under the "Melnotro365" key.
        var url = DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).GetValue(DesignSpaceSectionNameURLs, DesignSpaceMelnotro365);

        if (url != null)
        {
            Process.Start(new ProcessStartInfo(url + "/" + LearnModeCoDesignerSubPath) { UseShellExecute = true });
        }
    }

    private static void OnUpgradeToProCommand()
    {
        var url = DXP.IClientHelper.GetDXPPortal(DXP.GlobalVars.Client).GetPRT_GlobalServiceUrl(A365TryConcordPro);
        if (url != null)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }

    private static void CreateWorkspace()
    {
        var afsManager = EDP.Utils.GetAFSManager();
        // No-op when the host has no AFS manager.
        afsManager?.AddNewWorkspace();
    }

    private void ServerConnectionServiceLoggedStateChanged(object sender, EventArgs e)
    {
        // Login changes only rebuild the workspace list; State is not recomputed here.
        RefreshWorkspaceConnections();
    }

    private void RefreshWorkspaceConnections(bool allowRefreshWorkspaceConnections = true)
    {
        // Empty when logged out or when the caller skips the fetch; otherwise rebuilt from the
        // server. Array.Empty returns one shared instance, so going from empty to empty raises no
        // notification. A fetch always produces a new array and therefore always notifies.
        WorkspaceConnections =
            (!serverConnectionService.IsLoggedIn || !allowRefreshWorkspaceConnections) ?
            Array.Empty<WorkspaceConnectionViewModel>() :
            GetWorkspaceConnectionViewModels();
    }

    private void UpdateState(bool allowRefreshWorkspaceConnections = true)
    {
        // Kept so HomeViewModel is reset only when the final state differs from the state before
        // the call.
        var oldState = state;
        if (!serverConnectionService.IsLoggedIn)
        {
            // The logged-out path fetches nothing and leaves updateStatePending unchanged.
            State = CoDesignerPanelState.NoLoggedIn;
            IsServerConnection = false;
            if (oldState != state)
            {
                UpdateHomeViewModel(false);
            }
            return;
        }

        // Cleared before any State assignment, so a binding that reads State during the change
        // notification does not start another update.
        updateStatePending = !allowRefreshWorkspaceConnections;
        RefreshWorkspaceConnections(allowRefreshWorkspaceConnections);

        // Each check returns, so later checks run only when earlier ones pass. Here a Norm
        // workspace gives NoRepository, and no Norm workspace gives NoWorkspaceConnections. On the
        // constructor's call the list is still empty, so the result is NoWorkspaceConnections
        // until the pending rerun fetches it.
        if (!serverConnectionService.IsServerConnection)
        {
            if (WorkspaceConnections.Where(ws => ws.Model.Type == WorkspaceConnectionType.Norm).Any())
            {
                State = CoDesignerPanelState.NoRepository;
            }
            else
            {
                State = CoDesignerPanelState.NoWorkspaceConnections;
            }
            // A WIP-shared project overrides the state chosen just above. The same override
            // follows the licence and collaboration checks below, but not the multi-board check.
            if (projectManagerService.CurrentProjectIsWipShared)
            {
                State = CoDesignerPanelState.WipSharedProject;
            }
            IsServerConnection = false;
            if (oldState != state)
            {
                UpdateHomeViewModel(false);
            }
            return;
        }

        if (!serverConnectionService.IsWorkspaceAccountLicenseAvailable)
        {
            State = CoDesignerPanelState.UnavailableWorkspace;
            if (projectManagerService.CurrentProjectIsWipShared)
            {
                State = CoDesignerPanelState.WipSharedProject;
            }
            IsServerConnection = false;
            if (oldState != state)
            {
                UpdateHomeViewModel(false);
            }
            return;
        }

        // From this branch on, the server is connected, so IsServerConnection is true even though
        // collaboration is unavailable.
        if (!serverConnectionService.CollaborationSupport)
        {
            State = CoDesignerPanelState.ServerUnsupportsCollaboration;
            if (projectManagerService.CurrentProjectIsWipShared)
            {
                State = CoDesignerPanelState.WipSharedProject;
            }
            IsServerConnection = true;
            if (oldState != state)
            {
                UpdateHomeViewModel(false);
            }
            return;
        }

        // A multi-board assembly needs the "Melnotro_AFS_MCAD_Multiboard" feature. A null document
        // kind makes the comparison false, so the document passes.
        if (
            projectManagerService.CurrentDocumentKind?.Equals("MultiBoardAssembly", StringComparison.InvariantCultureIgnoreCase) == true &&
            !serverConnectionServiceContracts.IsFeatureAllowed("Melnotro_AFS_MCAD_Multiboard"))
        {
            State = CoDesignerPanelState.ServerUnsupportsCollaboration;
            IsServerConnection = true;
            if (oldState != state)
            {
                UpdateHomeViewModel(false);
            }
            return;
        }

        // This is the only path that tells HomeViewModel collaboration is supported.
        State = CoDesignerPanelState.Connected;
        IsServerConnection = true;
        if (oldState != state)
        {
            UpdateHomeViewModel(true);
        }
    }

    private void ProjectManagerService_ActiveDocumentChanged(object sender, ActiveDocumentChangedArgs e)
    {
        UpdateState();
    }

    private void UpdateHomeViewModel(bool collaborationSupport)
    {
        if (HomeViewModel != null)
        {
            HomeViewModel.CollaborationSupport = collaborationSupport;
            HomeViewModel.ReInit();
        }
    }

    private void ServerConnectionChangedHandler(object sender, ServerConnectionArgs e)
    {
        UpdateState();
    }

    public CoDesignerPanelState State
    {
        get
        {
            // A pending update is completed on read, so the first binding read after construction
            // sees the state with workspaces fetched.
            if (updateStatePending)
            {
                UpdateState();
            }
            return state;
        }
        set
        {
            if (value != state)
            {
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }
    }

    public HomeViewModel HomeViewModel { get; }

    public ICommand CreateWorkspaceCommand { get; }

    public ICommand SignInCommand { get; }
    public ICommand RegisterCommand { get; }
    public ICommand LearnMoreCommand { get; }

    public ICommand SignInToValutCommand { get; }

    public ICommand UpgradeToProCommand { get; }

    public void Initialize()
    {
        if (initialising)
        {
            // Re-entry returns at once. The finally block resets the flag even if a service call
            // throws.
            return;
        }

        try
        {
            initialising = true;

            // Takes the values straight from the service and does not recompute State.
            IsServerConnection = serverConnectionService.IsServerConnection;
            var collaborationSupport = serverConnectionService.CollaborationSupport;
            UpdateHomeViewModel(collaborationSupport);
        }
        finally
        {
            initialising = false;
        }
    }

    public bool IsServerConnection
    {
        get => isServerConnaction;
        set
        {
            if (value != isServerConnaction)
            {
                isServerConnaction = value;
                OnPropertyChanged("IsServerConnection");
            }
        }
    }

    public WorkspaceConnectionViewModel[] WorkspaceConnections
    {
        get => workspaceConnections;
        set
        {
            if (value != workspaceConnections)
            {
                workspaceConnections = value;
                OnPropertyChanged(nameof(WorkspaceConnections));
                // WorkspacesColumns is derived from this array, so it is announced together with
                // it.
                OnPropertyChanged(nameof(WorkspacesColumns));
            }
        }
    }

    /// <summary>
    /// One column only when there is exactly one workspace. Zero, several, or a null array give
    /// two, because null?.Length is null, not 1. For example, three workspaces give 2 columns.
    /// </summary>
    public int WorkspacesColumns => workspaceConnections?.Length == 1 ? 1 : 2;

    private WorkspaceConnectionViewModel[] GetWorkspaceConnectionViewModels()
    {
        var allWorkspaces = new List<WorkspaceConnectionViewModel>();
        var workspaces = serverConnectionService.GetWorkspaces();
        if (workspaces != null)
        {
            foreach (var workspace in workspaces)
            {
                // Only Desktop and Norm connections are kept; other types are dropped. A null
                // result from the service gives an empty array.
                switch (workspace.Type)
                {
                    case WorkspaceConnectionType.Desktop:
                    case WorkspaceConnectionType.Norm:
                        allWorkspaces.Add(new WorkspaceConnectionViewModel(workspace));
                        break;
                }
            }
        }
        return allWorkspaces.ToArray();
    }
}
