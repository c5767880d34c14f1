/*
 * Holds the open-project workspace: the ordered list of open projects, the free-documents project,
 * the eleven panel forms and their server views, and which project is current or right-clicked.
 * The constructor only builds in-memory state, and Initialize must run next to create the panels
 * and the free-documents project before most other members are used. Client notifications enter
 * through HandleNotification and are routed by type to handlers that update projects and then tell
 * the panel forms. Panels address projects by their position in OpenProjectList, so every add,
 * remove or move is mirrored into each panel in the same order. The workspace file is an ini file
 * with a versioned header, numbered ProjectN sections and Generic_ sections for external
 * parameters.
 */
#nullable enable
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using DXP;
using DelphiObjects_Interfaces;
using DialogManager.Interfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_InterfaceListAdapter;
using RT_LocalHistory;
using RT_NavigationXProbe;
using RT_ProjectDialogs;
using RT_VcsInterfaces;
using RT_Workspace;
using Rt_EDMS;
using WS_BasicDeclarations;
using WS_Interfaces;
using rt_basic;
using Melnotro.DotNetSupport;
using Melnotro.Dxp.Classes;
using Rt_Portal;

namespace Melnotro.WorkspaceManager.DataModel;

internal partial class Workspace : Connective
{
    /// <summary>
    /// Changed through SetRightClickProject and cleared by RemoveProject. While it is non-null it
    /// takes precedence over FCurrentProject in CurrentProject, so right-click commands act on this
    /// project.
    /// </summary>
    public new Project? FRightClickProject { get; private set; }
    /// <summary>
    /// Writes go through SetRightClickProject so that activation moves between the right-clicked
    /// project and the current one instead of only swapping the reference.
    /// </summary>
    public Project? RightClickProject
    {
        get => FRightClickProject;
        set => SetRightClickProject(value);
    }

    public IProjectVariant? RightClickProjectVariant { get; set;  }
    public SourceDocument? RightClickDoc { get; set; }
    /// <summary>
    /// Reset to IntPtr.Zero by the constructor; zero stands for no category.
    /// </summary>
    public IntPtr RightClickCategory { get; set; }
    public ComponentStructure? RightClickCompStructure { get; set; }
    public Configuration? RightClickConfiguration { get; set; }
    /// <summary>
    /// Nesting counter raised by Import_FromFile while it opens the projects listed in a workspace
    /// file. While it is non-zero SetCurrentProject ignores every call, so each project opened
    /// during a load does not become current in turn; the load picks one at the end.
    /// </summary>
    public int FInOpeningWorkspaceCount { get; private set; }

    /// <summary>
    /// Both arrays are indexed by (int)TPanelKind and sized to match the eleven entries of
    /// PanelViewNames. A slot stays null for a panel that Initialize did not create, and
    /// ServerViewRemoving nulls both slots when the matching view goes away.
    /// </summary>
    public readonly IServerView?[] PanelViews = new IServerView[11];
    public readonly IWSM_WorkspacePanelForm?[] PanelForms = new IWSM_WorkspacePanelForm[11];

    /// <summary>
    /// Looked up by the same TPanelKind index as PanelForms and PanelViews, so the order here must
    /// follow the enum. The names are given to CreateServerView and compared case-insensitively in
    /// FindServerView and ServerViewRemoving.
    /// </summary>
    private static readonly string[] PanelViewNames =
    {
        "NewDocuments", "Workspace", "Messages", "ToDo", "Navigator", "InternalProperties",
        "Errors", "Differences", "Output", "Clipboard", "QuickLaunch"
    };

    /// <summary>
    /// Section name and version value written as the file header by Export_ToFile; Import_FromFile
    /// opens no projects when the stored version differs from this exact string.
    /// </summary>
    public const string WorkspaceFileId = "ProjectGroup";
    public const string CWorkspaceFileVersionNumber = "1.0";

    /// <summary>
    /// Set and reset by ApplicationShutdownStarted and ApplicationShutdownCancel. While it is set,
    /// closing a free document removes it even when it is in fileless editing.
    /// </summary>
    private bool fIsInShutdown;
    private IDXPProductBranding? fProductBranding;
    /// <summary>
    /// Receivers of WorkspaceNotification objects built in NotifyWorkspace.
    /// RegisterNotificationHandler refuses duplicates; Dispose reports any handlers still
    /// registered instead of removing them.
    /// </summary>
    private readonly List<INotificationHandler> fNotificationHandlers;

    /// <summary>
    /// Null in viewer mode, where the constructor creates no local history manager.
    /// </summary>
    public ILocalHistoryManager? LocalHistoryManager { get; }

    #region Private fields
    private IServerDocument? fServerDocument;
    /// <summary>
    /// The order of this list is the project index that every panel form uses, so AddProject,
    /// RemoveProject and MoveProject change the panels with the same indices. Entries are cast to
    /// Project throughout this file.
    /// </summary>
    public ConnectiveList? OpenProjectList { get; private set; }
    public ConnectiveList? InstalledLibraries { get; private set; }

    /// <summary>
    /// External Parameters
    /// They are read from the file and can be saved to the file.
    /// </summary>
    public ConnectiveList? ExternalParameters { get; private set; }

    /// <summary>
    /// Created once in the constructor with this workspace as its owner.
    /// </summary>
    public IOptionsStorage? FOptionStorage { get; }


    /// <summary>
    /// Free Documents Project
    /// </summary>
    public FreeDocumentsProject? FreeDocumentsProject { get; private set; }

    /// <summary>
    /// Filled on first access to TemplateManager by loading a separate assembly; stays null until
    /// then.
    /// </summary>
    public ITemplateManager? FTemplateManager { get; private set; }

    public IReferenceDesignManager? FReferenceDesignManager { get; private set; }

    /// <summary>
    /// Name=value pairs set by SetContextParameter. CreateProject reads "VCSIgnore" and
    /// "VCSProviderName" from here to decide how each new project gets its VCS project.
    /// </summary>
    public TStringList? FContextParameters { get; private set; }

    /// <summary>
    /// Stored by SetManuallyGenerated and returned by IsManuallyGenerated; nothing else in this
    /// file reads it.
    /// </summary>
    private bool fManuallyGenerated;

    /// <summary>
    /// The list of Extensions used by a DXP document kind, to check dependency
    /// </summary>
    public Dictionary<string, List<string>> FDepDocKindToExtensionMap { get; }

    /// <summary>
    /// Paths collected for a deferred ownership check. fFileOwnershipInBulkWarn is the nesting
    /// depth: FileOwnership_BulkWarnRegister collects only while it is above zero, and the
    /// outermost FileOwnership_BulkWarnEnd checks the collected files.
    /// </summary>
    private TStringList fFileOwnershipBulkWarnList;
    private int fFileOwnershipInBulkWarn;

    /// <summary>
    /// Delegate wrapping InstallationChangeHandler that Initialize registers with the updates
    /// manager and Dispose passes to unregistration.
    /// </summary>
    private TInstallationChangeHandlerMethod fInstallationChangeHandlerMethod;

    private IChangeManager? fChangeManager;

    /// <summary>
    /// The current project
    /// </summary>
    public Project? FCurrentProject { get; private set; }

    /// <summary>
    /// Counter raised by PauseRenameNotificationHandling and lowered by
    /// ResumeRenameNotificationHandling. While above zero, name-changing and properties-changed
    /// document notifications are ignored entirely; each pause needs a matching resume.
    /// </summary>
    private int fIgnoreRenameNotificationLevel;
    /// <summary>
    /// Reset to false when CompileAllProjects or BuildAllProjects starts, then checked before each
    /// project is compiled.
    /// </summary>
    private bool fCompileAbortAllProjects;

    /// <summary>
    /// Created on first read of MessagesManager and kept for later reads.
    /// </summary>
    private IDXPMessagesManager? fMessagesManager;
    #endregion Private fields

    /// <summary>
    /// Builds only in-memory state with no owner passed to the base. The panel forms, server views
    /// and the free-documents project are not created here, so Initialize must be called before
    /// members that use WorkspaceForm, CurrentProject or FreeDocumentsProject.
    /// </summary>
    public Workspace(IServerDocument aServerDocument) : base(null)
    {
        // Runs before any field is set; it returns without doing anything when no client or
        // internal options are available.
        RegisterFeatures();

        FRightClickProject = null;
        RightClickProjectVariant = null;
        RightClickDoc = null;
        RightClickCategory = IntPtr.Zero;
        RightClickCompStructure = null;
        RightClickConfiguration = null;
        fIsInShutdown = false;
        fProductBranding = new ProductBranding();
        FInOpeningWorkspaceCount = 0;
        fNotificationHandlers = new List<INotificationHandler>();
        // In viewer mode no local history manager is created, so LocalHistoryManager stays null.
        LocalHistoryManager = DXP.Utils.IsMelnotroViewer() ? null : new LocalHistoryManager();

        ObjectKind = TWorkspaceObjectId.eIdWorkspace;
        fServerDocument = aServerDocument;

        OpenProjectList = new ConnectiveList();
        InstalledLibraries = new ConnectiveList();
        ExternalParameters = new ConnectiveList();
        FOptionStorage = new Workspace_OptionStorage(this);
        FContextParameters = new TStringList();

        fManuallyGenerated = false;
        fFileOwnershipBulkWarnList = new TStringList();
        fFileOwnershipInBulkWarn = 0;
        FDepDocKindToExtensionMap = new Dictionary<string, List<string>>();
    }

    /// <summary>
    /// On explicit disposal, each open project is shut down with its own full path, the
    /// installation handler is passed to unregistration, and the workspace panel is cleared. Any
    /// notification handlers still registered are reported as a shutdown message and left in the
    /// list.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
            {
                var project = (Project)OpenProjectList[i]!;
                project.Shutdown(project.ProjectFullPath());
            }

            fInstallationChangeHandlerMethod = new TInstallationChangeHandlerMethod(InstallationChangeHandler);
            GlobalVars.Client?.GetUpdatesManager().UnRegisterInstallationChangeHandler(fInstallationChangeHandlerMethod);
            
            // Relies on Initialize having created the Workspace panel form, since ClearAll is
            // called on the result directly.
            var form = WorkspaceForm();
            form.ClearAll();

            // Handlers are expected to unregister themselves before this point; a non-zero count
            // is reported but not acted on.
            if (fNotificationHandlers.Count > 0)
            {
                GlobalVars.ClientAPI.AddShutdownMessage($"Uncleared Workspace Notification Handlers: {fNotificationHandlers.Count}");
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The adapter handed out for this workspace wraps this instance.
    /// </summary>
    protected override IAdapter DoCreateAdapter()
    {
        return new WorkspaceAdapter(this);
    }

    /// <summary>
    /// One-time setup after construction. Order: product features, panel forms, a server view for
    /// every created form, the free-documents project made current, the modified flag cleared, the
    /// installation handler registered, and the extra DLLs loaded. The free-documents project must
    /// exist before SetCurrentProject and later imports, which add fileless documents to it.
    /// </summary>
    public void Initialize()
    {
        Core.ProductFeatures.Init();

        IWSM_WorkspacePanelsFactory factory = Core.DelphiServiceConcentrator.Instance.DialogManager().WorkspacePanelsFactory();

        // The Workspace, Messages and Navigator forms are always created; Errors and QuickLaunch
        // are set to null here, so neither gets a server view in the loop below.
        PanelForms[(int) TPanelKind.ePanel_Workspace] = factory.CreateWorkspaceForm();
        PanelForms[(int)TPanelKind.ePanel_Errors] = null;
        PanelForms[(int)TPanelKind.ePanel_QuickLaunch] = null;
        PanelForms[(int)TPanelKind.ePanel_MessageList] = factory.CreateMessageListForm();
        PanelForms[(int)TPanelKind.ePanel_Navigation] = factory.CreateNavigatorForm();

        // With the WPF UI the New Documents form is not created, so that panel has no form and no
        // view.
        if (!Core.ProductFeatures.UI_WPF)
        {
            PanelForms[(int)TPanelKind.ePanel_NewDocuments] = factory.CreateNewDocumentForm();
        }

        // Viewer mode gets none of the Differences, Output, Properties, Clipboard or To-Do forms;
        // outside it, Properties again depends on the WPF flag and Clipboard and To-Do on their
        // own product features.
        if (!DXP.Utils.IsMelnotroViewer())
        {
            PanelForms[(int) TPanelKind.ePanel_Differences] = factory.CreateDifferencesListForm();
            PanelForms[(int) TPanelKind.ePanel_Output] = factory.CreateOutputForm();

            if (!Core.ProductFeatures.UI_WPF)
            {
                 PanelForms[(int)TPanelKind.ePanel_InternalProperties] = factory.CreatePropertyViewForm();
            }

            if (Core.ProductFeatures.UI_PanelClipboard)
            {
                PanelForms[(int)TPanelKind.ePanel_Clipboard] = factory.CreateClipboardForm();
            }

            if (Core.ProductFeatures.UI_PanelToDoList)
            {
                PanelForms[(int)TPanelKind.ePanel_ToDoList] = factory.CreateToDoListForm();
            }
        }

        // create IServerView
        for (TPanelKind panelKind = TPanelKind.ePanel_NewDocuments; panelKind <= TPanelKind.ePanel_QuickLaunch; panelKind++)
        {
            // The loop covers every kind from NewDocuments to QuickLaunch, and only slots that
            // hold a form receive a view, named from PanelViewNames at the same index.
            var panelIndex = (int)panelKind;
            if (PanelForms[panelIndex] != null)
            {
                PanelViews[panelIndex] = factory.CreateServerView(panelKind, PanelViewNames[panelIndex], PanelForms[panelIndex]!);
            }
        }

        var client = GlobalVars.Client;
        // The free-documents project is opened as a client document and passed to CreateProject
        // with show set, which appends it to OpenProjectList; being created here, it is normally
        // the first entry.
        var free = client.OpenDocument("FreeDocsProject", "Free Documents");
        FreeDocumentsProject = (FreeDocumentsProject)CreateProject(TWorkspaceObjectId.eIdProjectFreeDocuments, free, true)!;

        // FInOpeningWorkspaceCount is still zero and FCurrentProject still null, so this call
        // activates the free-documents project, tells the panels its index and broadcasts the
        // project-activating notification.
        SetCurrentProject(FreeDocumentsProject);

        // AddProject inside CreateProject may have marked the workspace modified; clearing it
        // leaves a fresh workspace unmodified.
        ClearModified();

        fInstallationChangeHandlerMethod = new TInstallationChangeHandlerMethod(InstallationChangeHandler);
        client.GetUpdatesManager().RegisterInstallationChangeHandler(fInstallationChangeHandlerMethod);

        ExtendDLLSearch();
    }

    /// <summary>
    /// Currently consists only of preloading the three DLLs in RegisterSimbeor.
    /// </summary>
    private void ExtendDLLSearch()
    {
        RegisterSimbeor();
    }

    /// <summary>
    /// Picks one of two versioned subfolders under the system special folder, "2023.1" when the PCB
    /// feature reports version 1 and "2020.3" otherwise, then loads three DLLs from that folder by
    /// full path.
    /// </summary>
    private static void RegisterSimbeor()
    {
        string simbeorPath;
        if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().SimbeorVersion() == 1)
        {
            simbeorPath = GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem() + @"simbeor\2023.1\";
        }
        else
        {
            simbeorPath = GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem() + @"simbeor\2020.3\";
        }
        
        WindowsAPI.LoadLibrary(simbeorPath + "simbeor_zcalc.dll");
        WindowsAPI.LoadLibrary(simbeorPath + "libiomp5md.dll");
        WindowsAPI.LoadLibrary(simbeorPath + "simbeor_sdk.dll");
    }

    /// <summary>
    /// Forwards the destroyed object only to the Workspace and Navigator panel forms, and only to
    /// those that were created.
    /// </summary>
    public void SourceObjectDestroyed(object? aObject)
    {
        if (PanelForms[(int) TPanelKind.ePanel_Workspace] is not null)
        {
            PanelForms[(int) TPanelKind.ePanel_Workspace]!.SourceObjectDestroyed(aObject);
        }

        if (PanelForms[(int) TPanelKind.ePanel_Navigation] is not null)
        {
            PanelForms[(int) TPanelKind.ePanel_Navigation]!.SourceObjectDestroyed(aObject);
        }
    }

    /// <summary>
    /// Returns the right-clicked document when one is set. Otherwise it takes the file name of the
    /// document that owns the client's current view and looks it up among open projects, excluding
    /// missing documents; it returns null when there is no view, no owner document, or no project
    /// holds that path.
    /// </summary>
    public SourceDocument? CurrentDocument()
    {
        if (RightClickDoc is not null)
        {
            return RightClickDoc;
        }

        if (GlobalVars.Client.GetCurrentView() is null)
        {
            return null;
        }

        if (GlobalVars.Client.GetCurrentView()!.GetOwnerDocument() is null)
        {
            return null;
        }

        return GetDocumentFromPath(GlobalVars.Client.GetCurrentView()!.GetOwnerDocument()!.GetFileName(), false);
    }

    /// <summary>
    /// Initializes the X2 feature set from the client's internal options; with no client or no
    /// options it returns without doing anything.
    /// </summary>
    private void RegisterFeatures()
    {
        IInternalOptions? options = GlobalVars.Client?.GetInternalOptions();

        if (options is null)
        {
            return;
        }

        AdvancedOptionsX2.InitializeX2Features(options);
    }

    /// <summary>
    /// Called by the updates manager after an installation change. Each open project refreshes its
    /// missing-file state, then one ProjectUpdated notification is sent for the whole workspace
    /// rather than one per project.
    /// </summary>
    public void InstallationChangeHandler()
    {
        void ProcessProject(object obj) => ((Project) obj).UpdateMissingFiles();

        OpenProjectList!.ForEach(ProcessProject);

        NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
    }
      
    /// <summary>
    /// Returns null when the Workspace panel form was not created, even though the return type is
    /// not nullable; the many callers that call members on the result directly rely on Initialize
    /// having created it.
    /// </summary>
    public IWSM_WorkspaceForm WorkspaceForm()
    {
        IWSM_WorkspacePanelForm? panel = PanelForms[(int)TPanelKind.ePanel_Workspace];

        if (panel is null)
        {
            return null!;
        }

        return (panel as IWSM_WorkspaceForm)!;
    }
      
    /// <summary>
    /// Marks the workspace's server document as unmodified.
    /// </summary>
    public void ClearModified()
    {
        ServerDocument().SetModified(false);
    }
      
    /// <summary>
    /// Searches CurrentProject first, which is the right-clicked project when one is set, and then
    /// every open project in list order, returning the first document found. aIncludeMissing
    /// chooses the lookup that also matches documents whose files are missing. Returns null when no
    /// project holds the path.
    /// </summary>
    public SourceDocument? GetDocumentFromPath(string documentPath, bool aIncludeMissing = false)
    {
        SourceDocument? document;
        if (CurrentProject is not null)
        {
            if (aIncludeMissing)
            {
                document = CurrentProject.GetDocumentFromPathInclMissing(documentPath);
            }
            else
            {
                document = CurrentProject.GetDocumentFromPath(documentPath);
            }
            if (document is not null)
            {
                return document;
            }
        }
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            var project = (Project)OpenProjectList[i]!;
            if (aIncludeMissing)
            {
                document = project.GetDocumentFromPathInclMissing(documentPath);
            }
            else
            {
                document = project.GetDocumentFromPath(documentPath);
            }
            if (document is not null)
            {
                return document;
            }
        }
        return null;
    }

    /// <summary>
    /// the current project, return null if no project
    /// </summary>
    public Project? CurrentProject
    {
        // Reads the right-click override first; the setter changes FCurrentProject only and leaves
        // the right-click project in place.
        get => GetCurrentProject();
        set => SetCurrentProject(value);
    }

    /// <summary>
    /// The right-clicked project wins while set. For example, with A current and B right-clicked
    /// this returns B; once the right-click is cleared it returns A again.
    /// </summary>
    private Project? GetCurrentProject()
    {
        return FRightClickProject ?? FCurrentProject;
    }

    /// <summary>
    /// Makes aProject the current project: tells every panel its list index, deactivates the old
    /// project, activates the new one, broadcasts a project-activating notification and updates the
    /// Workspace panel.
    /// </summary>
    private void SetCurrentProject(Project? aProject)
    {
        // Calls made while a workspace file is being loaded are ignored; Import_FromFile chooses
        // the current project after its counter drops back to zero.
        if (FInOpeningWorkspaceCount != 0)
        {
            return;
        }

        // Compares with FCurrentProject, not with the right-click override, so setting the already
        // current project does nothing, not even a broadcast.
        if (aProject == FCurrentProject)
        {
            return;
        }

        IServerDocument? newServerDocument = null;
        if (aProject is not null)
        {
            // The broadcast carries the new project's server document, or null when the project is
            // cleared.
            newServerDocument = aProject.ServerDocument();
        }

        // When the project is not in the list (index -1), the panels are not told and keep their
        // previous index.
        int projectIndex = OpenProjectList!.IndexOf(aProject!);

        if (projectIndex != -1)
        {
            for (TPanelKind panelKind =  TPanelKind.ePanel_NewDocuments;panelKind <=  TPanelKind.ePanel_QuickLaunch; panelKind++ )
            {
                PanelForms[(int)panelKind]?.SetCurrentProjectIndex(projectIndex);
            }
        }

        // The old project is deactivated before the new one is activated, so the two are never
        // active together.
        FCurrentProject?.Deactivate();
        FCurrentProject = aProject;
        FCurrentProject?.Activate();

        GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentProjectActivating, newServerDocument));

        WorkspaceForm().HandleNotification_ProjectActivating();
    }

    /// <summary>
    /// Builds a WorkspaceNotification from the code and the connective's IDMObject, which is null
    /// when the connective is null or does not provide one, and hands it to every registered
    /// handler in registration order. The dispatch runs synchronously on the WPF dispatcher thread
    /// through Invoke; without a current Application the notification is dropped.
    /// </summary>
    public void NotifyWorkspace(int aCode, Connective? aConnective = null)
    {
        if (this is null)
        {
            return;
        }

        if (Application.Current is null)
        {
            return;
        }

        Application.Current?.Dispatcher.Invoke((Action) (() =>
        {
            BasicUtils.ObjectSupports<IDMObject>(aConnective, out var dmObject);
            WorkspaceNotification notification = new WorkspaceNotification(aCode, dmObject);

            for (int i = 0, iCount = fNotificationHandlers.Count; i < iCount; i++)
            {
                fNotificationHandlers[i].HandleNotification(notification);
            }
        }));
    }

    /// <summary>
    /// Maps the object id to a new project instance; System Design and Harness need system-level
    /// design and Harness Design needs its feature, and any other or gated id returns null with no
    /// side effects. A created project gets its hidden flag and server document, then a VCS
    /// project, is appended to OpenProjectList and the panels, and a ProjectUpdated notification is
    /// sent for it.
    /// </summary>
    public Project? CreateProject(TWorkspaceObjectId anObjectId, IServerDocument aServerDocument, bool show)
    {
        Project? result = default;

        // Returns a provider only when the manager offers VCS-based project commands: the first
        // available provider whose name matches aProviderName case-insensitively, or null when the
        // name is empty or nothing matches.
        IVcsProvider? GetVCSProvider(IVcsManager aVCSManager, string aProviderName)
        {
            if (aVCSManager is not IVcsBasedProjectCommands vcsProjectCommands)
            {
                return null;
            }

            for (int i = 0, iCount = vcsProjectCommands.GetVcsProvidersCount(); i < iCount; i++)
            {
                IVcsProvider? lProvider = vcsProjectCommands.GetVcsProvider(i, out var lIsAvailable);
                if (lIsAvailable && !string.IsNullOrEmpty(aProviderName) && string.Equals(lProvider?.GetName() ?? string.Empty, aProviderName, StringComparison.OrdinalIgnoreCase))
                {
                    return lProvider;
                }
            }

            return null;
        }

        switch (anObjectId)
        {
            case TWorkspaceObjectId.eIdProjectLibrary:
                result = new IntegratedLibraryProject();
                break;
            case TWorkspaceObjectId.eIdProjectSystemDesign:
                if (Core.ProductFeatures.IsSystemLevelDesign)
                    result = new SystemDesignProject();
                break;

            case TWorkspaceObjectId.eIdProjectBoardLevel:
                result = new BoardProject();
                break;

            case TWorkspaceObjectId.eIdProjectScript:
                result = new ScriptProject();
                break;

            case TWorkspaceObjectId.eIdProjectHarness:
                if (Core.ProductFeatures.IsSystemLevelDesign)
                    result = new HarnessProject();
                break;

            case TWorkspaceObjectId.eIdProjectHarnessDesign:
                if (Core.ProductFeatures.HarnessDesignAvailable)
                    result = new HarnessDesignProject();
                break;

            case TWorkspaceObjectId.eIdProjectSolution:
                result = new Solution();
                break;

            case TWorkspaceObjectId.eIdProjectFreeDocuments:
                result = new FreeDocumentsProject();
                break;

        }

        if (result is not null)
        {
            result.IsHidden = !show;
            result.SetServerDocument(aServerDocument);

            // A "VCSIgnore" context parameter equal to "True" (case-insensitive), or no VCS
            // manager, leaves the project with no VCS project.
            var isVcsIgnore = GetContextParameter("VCSIgnore");
            IVcsManager? vcsManager = null;
            if (!DXP.StringUtils.SameText(isVcsIgnore, "True") && EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
            {
                IVcsProvider? vcsProvider = null;
                // With a "VCSProviderName" context parameter the named provider is looked up;
                // otherwise, or when none matches, a null provider is passed.
                var vcsProviderName = GetContextParameter("VCSProviderName");
                if (!string.IsNullOrEmpty(vcsProviderName))
                {
                    vcsProvider = GetVCSProvider(vcsManager!, vcsProviderName);
                }
                BasicUtils.ObjectSupports<IDXPProject>(result, out var dXPProject);
                result.FVCSProject = vcsManager!.CreateVcsProjectFromProvider(vcsProvider, dXPProject, result.ProjectFullPath());

                //in case there is no target folder specified
                if (result.FVCSProject == null)
                {
                    // Retries with a null provider for the same project and path when the first
                    // call yields no VCS project.
                    result.FVCSProject = vcsManager.CreateVcsProjectFromProvider(null, dXPProject, result.ProjectFullPath());
                }
            }
            else
            {
                result.FVCSProject = null;
            }

            // The project is added to the list and the panels before the notification, so handlers
            // can already find it by path and index.
            AddProject(result);
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated, result);
        }

        return result;
    }

    /// <summary>
    /// Linear search comparing each project's full path with projectPath case-insensitively;
    /// returns the first match or null.
    /// </summary>
    public Project? GetProjectFromPath(string projectPath)
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project item = (Project)OpenProjectList[i]!;

            if (item is not null && DXP.StringUtils.SameText(item.ProjectFullPath(), projectPath))
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the named value from the name=value list kept by SetContextParameter and
    /// DeleteContextParameter.
    /// </summary>
    public string GetContextParameter(string aName)
    {
        return FContextParameters!.Values[aName];
    }

    /// <summary>
    /// Appends the project, so its index in every panel is the old count. Each created panel form
    /// receives the project's adapter, then the workspace is marked modified.
    /// </summary>
    public void AddProject(Project aProject)
    {
        OpenProjectList!.Add(aProject);

        for (TPanelKind panelKind =  TPanelKind.ePanel_NewDocuments;panelKind <=  TPanelKind.ePanel_QuickLaunch; panelKind++)
        {
            PanelForms[(int)panelKind]?.AddProject(aProject.ProjectAdapter());
        }

        SetModified();
    }

    /// <summary>
    /// Only a workspace that is already saved to an existing file is marked modified; an untitled
    /// or unsaved workspace never is.
    /// </summary>
    public void SetModified()
    {
        if (DXP.RtUtils.IsFullPathToExistingFile(WorkspaceFullPath()))
        {
            ServerDocument().SetModified(true);
        }
    }

    /// <summary>
    /// The workspace's file name is the file name of its server document.
    /// </summary>
    public string WorkspaceFullPath()
    {
        return ServerDocument().GetFileName();
    }

    /// <summary>
    /// Removes the project from the panels and the list and picks a new current project if the
    /// removed one was current. Unknown projects are ignored.
    /// </summary>
    public void RemoveProject(Project aProject)
    {
        int index = OpenProjectList!.IndexOf(aProject);

        if (index == -1)
        {
            return;
        }

        // Panels are told the old index before the list changes, since that index no longer refers
        // to the project after removal.
        for (TPanelKind panelKind = TPanelKind.ePanel_NewDocuments; panelKind <= TPanelKind.ePanel_QuickLaunch; panelKind++)
        {
            var panelForm = PanelForms[(int)panelKind];
            panelForm?.RemoveProject(index);
        }

        OpenProjectList.Remove(aProject);

        // Clearing the right-click override keeps CurrentProject from resolving to the removed
        // project; no Deactivate call is made for it here.
        if (FRightClickProject == aProject)
        {
            FRightClickProject = null;
        }

        // A removed current project is replaced by the last entry left in the list. For example,
        // with [Free, A, B] and B current, removing B makes A current. With an empty list the
        // workspace falls back to the free-documents project, or to no project when that one was
        // removed.
        if (FCurrentProject == aProject)
        {
            if (OpenProjectList.Count > 0)
            {
                SetCurrentProject((Project) OpenProjectList[OpenProjectList.Count - 1]);
            }
            else
            {
                if (FCurrentProject != FreeDocumentsProject)
                {
                    SetCurrentProject(FreeDocumentsProject);
                }
                else
                {
                    SetCurrentProject(null);
                }
            }
        }
        
        SetModified();
        // After the index-based removal above, the Workspace panel is also told by adapter.
        WorkspaceForm().RemoveProject(aProject.ProjectAdapter());
    }

    /// <summary>
    /// Created on first read and reused afterwards.
    /// </summary>
    public IDXPMessagesManager MessagesManager => fMessagesManager ?? (fMessagesManager = new WSMMessagesManager());

    public IWSM_DialogManager2 DialogManager => Core.DelphiServiceConcentrator.Instance.DialogManager();

    /// <summary>
    /// Returns an empty string when the client has no current view or the view has no owner
    /// document.
    /// </summary>
    public string GetCurrentDocumentPathAccordingToClient()
    {
        return GlobalVars.Client.GetCurrentView()?.GetOwnerDocument()?.GetFileName() ?? string.Empty;
    }

    public override IServerDocument ServerDocument()
    {
        return fServerDocument!;
    }

    public override string? ContextMenuName()
    {
        return "MNWorkspaceManagerMenu_Workspace";
    }

    /// <summary>
    /// Returns the stored view for the kind from the global workspace instance
    /// (BasicUtils.TheWorkspace), which is not necessarily this one. When that slot is null it
    /// searches this workspace's server module for a view whose name matches PanelViewNames
    /// case-insensitively, returning null when nothing matches.
    /// </summary>
    public IServerView? FindServerView(TPanelKind aKind)
    {
        IServerView? RetVal = BasicUtils.TheWorkspace.PanelViews[(int)aKind];

        if (RetVal is null)
        {
            if (ServerDocument() is null)
                return null;

            IServerModule serverModule = ServerDocument().GetServerModule();
            if (serverModule is null)
                return null;

            for (int Idx = 0, iCount = serverModule.GetViewCount(); Idx < iCount; Idx++)
            {
                if (DXP.StringUtils.SameText(serverModule.GetViews(Idx)!.GetViewName(), PanelViewNames[(int)aKind]))
                    return serverModule.GetViews(Idx);
            }
        }
        return RetVal;
    }

    /// <summary>
    /// Two paths. With an assembly revision GUID, the project is copied to a read-only folder named
    /// by that GUID and the copy helper's result is returned. Otherwise the managed project info is
    /// loaded, a shared project's share subject GUID is resolved, and the project is opened without
    /// UI; an empty project can then be recreated locally. aManagedProjectPath receives the opened
    /// file on success.
    /// </summary>
    public bool CheckoutManagedProject(string aManagedProjectGUID, string aAssemblyRevisionGUID, out string aManagedProjectPath,
        string aPreferredWorkingCopy, string aProjectName, bool aIsShared, string aVaultGUID, bool aCreateNewIfEmpty = false)
    {
        aManagedProjectPath = null!;

        if (!string.IsNullOrEmpty(aAssemblyRevisionGUID) )
        {
            // The read-only path starts the out value at empty so the copy helper can fill it
            // through ref.
            aManagedProjectPath = string.Empty;
            string destFile = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroReadOnlyProject(), aAssemblyRevisionGUID);

            return CopyShareProjectLocallyIfNeeded(ref aManagedProjectPath, destFile, aManagedProjectGUID);
        }

        // load the managed project
        var managedProjectInfo = new ManagedProjectInfo(aManagedProjectGUID, aIsShared, string.Empty, aVaultGUID);
        managedProjectInfo.SetProjectName(aProjectName);
        managedProjectInfo.SetWorkingCopyDir(aPreferredWorkingCopy);
        if (!managedProjectInfo.LoadInfo())
        {
            return false;
        }

        string subjectGUID;
        string vaultGUID;
        Rt_EDMS.TManagedProjectSource scrManagedProject;

        // Shared projects need the share subject GUID from the portal and use the share source
        // with the given vault; local projects pass empty GUIDs and the local source.
        if (aIsShared)
        {
            if (!GetShareProjectID(out subjectGUID, aManagedProjectGUID))
            {
                return false;
            }
            
            vaultGUID = aVaultGUID;
            scrManagedProject = Rt_EDMS.TManagedProjectSource.EDMS_MPS_EDMS_SHARE;
        }
        else
        {
            subjectGUID = string.Empty;
            vaultGUID = string.Empty;
            scrManagedProject = Rt_EDMS.TManagedProjectSource.EDMS_MPS_LOCAL;
        }

        if (Core.DelphiServiceConcentrator.Instance.DelphiCommands().ManagedProjectOpenNoUI(
                aManagedProjectGUID,
                subjectGUID,
                vaultGUID,
                managedProjectInfo.GetProjectName(),
                managedProjectInfo.GetProjectType(),
                managedProjectInfo.GetProjectRepositoryPath(),
                managedProjectInfo.GetWorkingCopyDir(),
                managedProjectInfo.GetVcsDesignVault(),
                managedProjectInfo.GetProjectParameters()?.AsInterfaceList(),
                scrManagedProject,
                true,
                out var managedProjectFile,
                out var isEmptyProject,
                out _))
        {
            // Only when the opened project is empty and the caller allows it: a new project of the
            // managed type is created and set up as a new managed project in the opened file's
            // folder under the file's base name.
            if (isEmptyProject && aCreateNewIfEmpty)
            {
                // The new project is read back through CurrentProject, which CreateNewProject sets
                // when it finds the created project; if no server document is found the whole call
                // fails.
                BasicUtils.TheWorkspace.CreateNewProject(managedProjectInfo.GetProjectType());
                var newProject = BasicUtils.TheWorkspace.CurrentProject;
                if (newProject?.ServerDocument() is not null)
                {
                    var workingFolder = DXP.RtUtils.GetDirectoryName(managedProjectFile);
                    var projectName = Path.GetFileNameWithoutExtension(managedProjectFile);
                    var managedProject = newProject.ProjectAdapter() as IWSM_Project;
                    ProjectUtils.ProcessNewManagedProject(
                        workingFolder, 
                        managedProjectInfo.GetVcsDesignVault(),
                        ref managedProject, 
                        managedProjectInfo.GetProjectType(),
                        aVaultGUID, 
                        aManagedProjectGUID, 
                        projectName,
                        managedProjectInfo.GetProjectRepositoryPath(),
                        managedProjectInfo.GetProjectParameters(),
                        scrManagedProject,
                        new Stopwatch());
                }
                else
                {
                    return false;
                }
            }

            // Reached for both empty and non-empty projects, so the caller gets the opened file
            // path whenever the open succeeded.
            aManagedProjectPath = managedProjectFile;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Needs a logged-in portal with a session handle, a server manager and a share manager; a
    /// missing one returns false with an empty GUID. A failed lookup that reports a message shows
    /// it as an error.
    /// </summary>
    private static bool GetShareProjectID(out string aSubjectGUID, string aManagedProjectGUID)
    {
        aSubjectGUID = string.Empty;

        IPortal? portal = GlobalVars.Portal;
        if (portal is null || !portal.LoggedIn() || string.IsNullOrEmpty(portal.SessionHandle()))
        {
            return false;
        }

        Rt_EDMS.IEDMS_DXPServerManager? eDXPServerManager = DXP.Edms.GetDxpServerManager();
        if (eDXPServerManager is null)
        {
            return false;
        }

        Rt_EDMS.IEDM_ShareManager? shareManager = eDXPServerManager.GetShareManager();
        if (shareManager is null)
        {
            return false;
        }

        aSubjectGUID = shareManager.GetSubjectGUIDByOriginalGUIDWithError(portal.SessionHandle(), aManagedProjectGUID, out _, out var lMessage);
        bool result = !string.IsNullOrEmpty(aSubjectGUID);
        if (!result && !string.IsNullOrEmpty(lMessage))
        {
            DXP.Utils.ShowError(lMessage);
        }

        return result;
    }

    /// <summary>
    /// Uses the kind of the open document at that path, or derives the kind from the path when it
    /// is not open, and checks whether that kind's window kind belongs to the
    /// "ProjectReleaseDocument" class.
    /// </summary>
    public bool DocumentIsProjectRelease(string documentPath)
    {
        var serverDocument = GlobalVars.ClientAPIAgile.GetDocumentByPath(documentPath);
        var docKind = serverDocument is null ? GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(documentPath) : serverDocument.GetKind();
        var serverWindowKind = GlobalVars.ClientAPIAgile.GetWindowKindByName(docKind);
        return serverWindowKind is not null && serverWindowKind.IsOfWindowKindClass("ProjectReleaseDocument");
    }

    /// <summary>
    /// Matches each open project's ManagedProjectGUID case-insensitively; an empty GUID returns
    /// null at once rather than matching unmanaged projects.
    /// </summary>
    public Project? GetProjectFromGUID(string aGUID)
    {
        if (string.IsNullOrEmpty(aGUID))
        {
            return null;
        }

        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            var project = (Project)OpenProjectList[i]!;
            if (project is not null && DXP.StringUtils.SameText(project.ManagedProjectGUID, aGUID))
            {
                return project;
            }
        }
        return null;
    }
	
    /// <summary>
    /// Scans every server record and each of its output handlers in order, and the first whose
    /// format matches aFormat case-insensitively fills the out values. On false the out values are
    /// null.
    /// </summary>
    public bool GetOutputHandler(string aFormat, out string aDocKind, out string aServerName, out string aCommand)
    {
        aDocKind = null!;
        aServerName = null!;
        aCommand = null!;

        for (int iRec = 0, iRecCount = GlobalVars.Client.GetServerRecordCount(); iRec < iRecCount; iRec++)
        {
            IServerRecord serverRecord = GlobalVars.Client.GetServerRecord(iRec);

            for (int iOH = 0, iOHCount = serverRecord.GetOutputHandlerCount(); iOH < iOHCount; iOH++)
            {
                serverRecord.GetOutputHandler(iOH, out var format, out var docKind, out var serverName, out var command);

                if (DXP.StringUtils.SameText(format, aFormat))
                {
                    aDocKind = docKind;
                    aServerName = serverName;
                    aCommand = command;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only stored; IsManuallyGenerated returns it.
    /// </summary>
    public void SetManuallyGenerated(bool manuallyGenerated)
    {
        fManuallyGenerated = manuallyGenerated;
    }

    /// <summary>
    /// Writes the workspace as an ini file into a temporary file and copies that to fileName
    /// through the VFS, so the target is only written once the content is complete. Save-begin and
    /// save-end notifications bracket the work, the end one also when writing fails, and the
    /// temporary file is always deleted.
    /// </summary>
    public void Export_ToFile(string fileName)
    {
        GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentWorkspaceSave_Begin, ServerDocument()));
        var tempFilename = Path.GetTempFileName();

        try
        {
            var iSection = 1;
            IOptionsWriter writer = OptionsManager.Instance.GetOptionsWriter_ForIniFile(tempFilename);

            writer.WriteString(WorkspaceFileId, "Version", CWorkspaceFileVersionNumber);

            // Sections are numbered consecutively over saved projects only. For example, [Free, A
            // hidden, B, C without a path, D] is written as Project1 = B and Project2 = D, which
            // Import_FromFile reads back until the first missing number.
            for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
            {
                Project project = (Project) OpenProjectList[i]!;
                if (project is FreeDocumentsProject)
                {
                    continue; // Do not save freeDocuments
                }

                if (project.IsHidden)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(project.ProjectFullPath()))
                {
                    continue;
                }

                string sectionName = "Project" + iSection;

                // Stored relative to the workspace's current file name (WorkspaceFullPath), not to
                // fileName.
                writer.WriteString(sectionName, "ProjectPath", VFSAPI.VFS_ExtractRelativePath(WorkspaceFullPath(),
                    project.ProjectFullPath()));
                iSection++;
            }

            Export_ToFileExternalParameters(writer);

            writer.Flush();

            VFSAPI.CopyFileToVFSFile(tempFilename, fileName, "");
            // The modified flag is cleared only after the copy to the target succeeded.
            ServerDocument().SetModified(false);
        }
        finally
        {
            GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentWorkspaceSave_End, ServerDocument()));
            VFSAPI.VFS_IOResult();

            if (File.Exists(tempFilename))
            {
                File.Delete(tempFilename);
            }
        }
    }

    /// <summary>
    /// Loads a workspace file: closes everything except control panels, reads the projects listed
    /// in a temporary copy of the file and opens each one, restores external parameters and
    /// fileless-editing documents, and finally picks the current project. Any exception is reported
    /// as a warning message instead of being thrown; a missing file or a declined close just
    /// returns.
    /// </summary>
    public void Import_FromFile(string fileName, bool restoreState)
    {
        // Tests writability by creating a uniquely named file with DeleteOnClose in the folder; an
        // IOException during creation counts as not writable.
        static bool CanWriteToFolder(string aFolder)
        {
            var dummyFile = Path.Combine(aFolder, DXP.RtUtils.GenerateNewGuidDelphiLikeString());

            try
            {
                using (var fs = File.Create(dummyFile, 1, FileOptions.DeleteOnClose))
                {
                    if (File.Exists(dummyFile))
                    {
                        fs.Close();
                        return true;
                    }
                    return false;
                }
            }
            catch (IOException)
            {
                // catch exceptions which are thrown if file can't be created (no more files in folder allowed, disc full etc...)
                return false;
            }
        }

        try
        {
            if (!VFSAPI.VFS_FileExists(fileName))
            {
                return; // if doesn't exists don't continue
            }

            // Stale ownership data for this file is cleaned up before the file is read or written.
            FileOwnership.CleanDanglingOwnershipFile(fileName);

            // Projects are read from this local copy, which is taken before the original may be
            // overwritten below.
            string localCopy = Path.GetTempFileName();
            VFSAPI.CopyVFSFileToFile(fileName, localCopy);

            // Closes all objects except control panels; when the close command reports failure,
            // the import stops before any state has changed.
            string lClientParams = "ObjectKind=AllExceptControlPanels";
            if (!Core.DelphiServiceConcentrator.Instance.DelphiCommands().DoCommand_CloseObject(null, ref lClientParams))
            {
                return;
            }

            // Ownership warnings for files opened during the load are collected and reported once
            // by the matching FileOwnership_BulkWarnEnd in the outer finally.
            FileOwnership_BulkWarnStart();
            try
            {
                // While raised, SetCurrentProject ignores calls, so projects opened below do not
                // each become current.
                FInOpeningWorkspaceCount += 1;
                try
                {
                    // Only when the file is not read-only and its folder accepts new files: the
                    // server document's ownership is released and the local copy is written back
                    // over the original.
                    if (!File.GetAttributes(fileName).HasFlag(FileAttributes.ReadOnly) &&
                        CanWriteToFolder(DXP.RtUtils.GetDirectoryName(fileName)))
                    {
                        if (ServerDocument() is not null)
                            ServerDocument().ReleaseFileOwnership();

                        VFSAPI.CopyVFSFileToFile(localCopy, fileName);
                    }

                    GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentWorkspaceLoad_Begin, ServerDocument()));

                    // The workspace's file name is set before projects open, so WorkspaceFullPath
                    // and RefreshItem already see the new file during loading.
                    ServerDocument().SetFileName(fileName);
                    IOptionsReader? lReader = OptionsManager.Instance.GetOptionsReader_FromIniFile(localCopy);
                    try
                    {
                        string lVersion = DXP.StringUtils.Unnull(lReader.ReadString(WorkspaceFileId, "Version", string.Empty));
                        if (string.Equals(lVersion, CWorkspaceFileVersionNumber))
                        {
                            string prjFileName;
                            // Sections are read from Project1 upward and stop at the first section
                            // whose ProjectPath is empty or absent, or after Project255. For
                            // example, with Project1 and Project2 present, Project3 is read, comes
                            // back empty and ends the loop; a gap in the numbering ends loading at
                            // the gap.
                            int preventInfLoop = 1;

                            do
                            {
                                string lSection = "Project" + preventInfLoop;
                                prjFileName = DXP.StringUtils.Unnull(lReader.ReadString(lSection, "ProjectPath",
                                    string.Empty));
                                if (!string.IsNullOrEmpty(prjFileName))
                                {
                                    string lFullPath = VFSAPI.VFS_ExpandRelativePath(fileName, prjFileName);
                                    // Relative paths are expanded against the workspace file;
                                    // entries whose file is absent or not a project file are
                                    // skipped without a message, and numbering continues.
                                    if (VFSAPI.VFS_FileExists(lFullPath) && BasicUtils.PathIsProjectFile(lFullPath))
                                    {
                                        Core.DelphiServiceConcentrator.Instance.LoadSaveManager()
                                            .OpenSingleDocumentAndReportStatistics(lFullPath, true, restoreState,
                                                false, string.Empty);
                                    }
                                }

                                preventInfLoop += 1;
                            } while (!string.IsNullOrEmpty(prjFileName) && (preventInfLoop <= 0xFF));
                        }
                        else
                        {
                            // On a version mismatch no projects are opened, but external
                            // parameters and fileless-editing documents are still imported below.
                            DXP.Utils.ShowError("Unrecognized Workspace File Version:" + lVersion);
                        }

                        Import_FromFileExternalParameters(lReader);

                        // Needs the free-documents project created by Initialize.
                        ImportFileLessEditingDocuments(FreeDocumentsProject!);
                    }
                    finally
                    {
                        lReader = null;
                        if (File.Exists(localCopy))
                        {
                            File.Delete(localCopy);
                        }

                        AddDefaultStuff();

                        VFSAPI.VFS_IOResult();

                        // Opening projects marks the workspace modified through AddProject; the
                        // freshly loaded workspace is reset to unmodified before the load-end
                        // notification.
                        ClearModified();
                        GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentWorkspaceLoad_End, ServerDocument()));
                    }
                }
                finally
                {
                    // Lowered in finally so a failed load does not leave SetCurrentProject
                    // ignoring calls.
                    FInOpeningWorkspaceCount -= 1;
                }

                // The current project is chosen only now that the counter is back to zero. The
                // last list entry is taken, or the one before it when the last is the
                // free-documents project. For example, [Free, A, B] makes B current, [A, Free]
                // makes A current, and [Free] changes nothing.
                if (OpenProjectList!.Count > 0)
                {
                    Project project = (Project) OpenProjectList[OpenProjectList.Count - 1]!;
                    if ((project).ObjectKind == TWorkspaceObjectId.eIdProjectFreeDocuments)
                    {
                        if (OpenProjectList.Count > 1)
                        {
                            project = (Project) OpenProjectList[OpenProjectList.Count - 2]!;
                        }
                        else
                        {
                            project = null!;
                        }
                    }

                    if (project is not null)
                    {
                        CurrentProject = project;
                    }
                }
            }
            finally
            {
                // Ends the bulk section begun above using the preference's open-time warning
                // level, even when loading failed.
                FileOwnership_BulkWarnEnd(
                    Core.IoCProvider.Resolve<IWorkspacePreferences>().GetFileOwnership_WarningLevelOpen());
            }

        }
        catch (Exception ex)
        {
            // The full path in the exception text is replaced by the bare file name,
            // case-insensitively, before the message is shown.
            var exMessage = ex.Message.Replace(fileName, Path.GetFileName(fileName), StringComparison.OrdinalIgnoreCase);
            WorkspaceUtils.AddErrorMessage("Failed to load workspace: " + exMessage, fileName, TErrorLevel.eErrorLevelWarning);
            WorkspaceUtils.BringPanelToFront(null, TPanelKind.ePanel_MessageList, true);
        }
    }

    /// <summary>
    /// Each parameter is written as Name=Value under the section "Generic_" plus its Section, so
    /// parameters sharing a Section land in one ini section.
    /// </summary>
    public void Export_ToFileExternalParameters(IOptionsWriter iniFile)
    {
        for (int i = 0, iCount = ExternalParameters!.Count; i < iCount; i++)
        {
            ExternalParameter parameter = (ExternalParameter) ExternalParameters[i]!;
            iniFile.WriteString("Generic_" + parameter.Section, parameter.Name, parameter.Value);
        }
    }

    /// <summary>
    /// Replaces all external parameters with those read from sections whose name starts with
    /// "Generic_" (case-insensitive). The prefix is stripped for Section and each key becomes one
    /// parameter. For example, a section "Generic_Board" with key Width=10 yields Section "Board",
    /// Name "Width", Value "10". Other sections are ignored.
    /// </summary>
    public void Import_FromFileExternalParameters(IOptionsReader iniFile)
    {
        ExternalParameters!.FreeAll();

        var lSections = iniFile.GetSections(string.Empty);

        TStringList lParams = new TStringList();
        for (int i = 0, iCount = lSections.GetCount(); i < iCount; i++)
        {
            string lSectionName = lSections.GetItem(i);
            if (!lSectionName.StartsWith("Generic_", StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            string lName = lSectionName.Substring("Generic_".Length, lSectionName.Length - "Generic_".Length);
            // The section's key names are loaded one per line into lParams, and each value is then
            // read by key.
            lParams.Text = iniFile.ReadSection(lSectionName);
            
            for (int j = 0, jCount = lParams.Count; j < jCount; j++)
            {
                var parameter = new ExternalParameter(this);
                parameter.Section = lName;
                parameter.Name = lParams[j]!;
                parameter.Value = DXP.StringUtils.Unnull(iniFile.ReadString(lSectionName, lParams[j], string.Empty));
                ExternalParameters.Add(parameter);
            }
        }

        lParams = null!;
        lSections = null!;
    }

    /// <summary>
    /// Starts or nests a bulk section; the collected list is cleared only when the outermost
    /// section starts.
    /// </summary>
    public void FileOwnership_BulkWarnStart()
    {
        if (fFileOwnershipInBulkWarn == 0)
        {
            fFileOwnershipBulkWarnList!.Clear();
        }

        fFileOwnershipInBulkWarn++;
    }

    /// <summary>
    /// Ends one nesting level, and only the outermost end does any work. Warnings are produced only
    /// for the Message and Dialog levels; other levels return before the list is cleared, and the
    /// next outermost start clears it.
    /// </summary>
    public void FileOwnership_BulkWarnEnd(TFileOwnershipWarningLevel aWarningLevel)
    {
        fFileOwnershipInBulkWarn--;
        if (fFileOwnershipInBulkWarn > 0)
        {
            return;
        }

        if (aWarningLevel is not (TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message or TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog))
        {
            return;
        }

        TStringList ownerList = new TStringList();
        try
        {
            for (int i = 0, iCount = fFileOwnershipBulkWarnList!.Count; i < iCount; i++)
            {
                string path = fFileOwnershipBulkWarnList.Strings[i]!;
                string? owner = null, rwFile = null;

                // Each collected path is checked for another owner at this moment, and owned files
                // are gathered into one list so a single warning covers all of them.
                if (FileOwnership.IsOwnedByOther(path, ref owner, ref rwFile))
                {
                    FileOwnership.RememberFilesDetails(ownerList, path, owner, rwFile);
                }
            }

            FileOwnership.WarnListOwnedByOther(ownerList, aWarningLevel);
        }
        finally
        {
            for (int i = 0, iCount = ownerList.Count; i < iCount; i++)
            {
                ownerList.Objects[i] = null;
            }

            ownerList = null!;
        }

        fFileOwnershipBulkWarnList!.Clear();
    }

    /// <summary>
    /// Adds fileless-editing documents found in the vault edit cache to the given project as
    /// logical documents, skipping names whose file is gone, project files, and files no longer in
    /// fileless editing.
    /// </summary>
    private void ImportFileLessEditingDocuments(Project project)
    {
        TStringList filelessFileNames = new TStringList();
        try
        {
            EDP.RtEdmsUtils.GetFileLessFileNames(GlobalVars.ClientAPI.SpecialFolder_MelnotroVaultEditCache(), filelessFileNames);

            for (int i = 0, iCount = filelessFileNames.Count; i < iCount; i++)
            {
                string lFilelessFileName = filelessFileNames[i]!;
                if (File.Exists(lFilelessFileName) && !BasicUtils.PathIsProjectFile(lFilelessFileName) && EDP.RtEdmsUtils.IsDocumentFileLessEditing(lFilelessFileName))
                {
                    project.AddAsLogicalDocument(lFilelessFileName);
                }
            }
        }
        finally
        {
            filelessFileNames = null!;
        }
    }

    public void AddDefaultStuff()
    {
    }

    /// <summary>
    /// Keeps at most one of the right-click and current projects active. Setting B while A is
    /// current deactivates A and activates B; clearing B deactivates B and reactivates A. When the
    /// right-clicked project is also the current one, no activation changes are made.
    /// </summary>
    private void SetRightClickProject(Project? value)
    {
        if (FRightClickProject != value)
        {
            if (value is not null)
            {
                bool rightIsCurrent = value == FCurrentProject;
                if (!rightIsCurrent && (FCurrentProject is not null))
                {
                    FCurrentProject.Deactivate();
                }

                FRightClickProject = value;

                if (!rightIsCurrent && (FRightClickProject is not null))
                {
                    FRightClickProject.Activate();
                }
            }
            else
            {
                bool oldIsCurrent = FRightClickProject == FCurrentProject;

                if (!oldIsCurrent && (FRightClickProject is not null))
                {
                    FRightClickProject.Deactivate();
                }

                FRightClickProject = value;

                if (!oldIsCurrent && (FCurrentProject is not null))
                {
                    FCurrentProject.Activate();
                }
            }
        }
    }

    /// <summary>
    /// Acts only for the ProjectStructure code: each panel form that is a DDM observer gets
    /// ProjectStructureChanged with the project's adapter. aConnective is cast to Project, so for
    /// this code it must be a project or null.
    /// </summary>
    public void RunDDMObserverAction(int aCode, Connective? aConnective)
    {
        if (this is null)
        {
            return;
        }

        for (TPanelKind panel = TPanelKind.ePanel_NewDocuments; panel <= TPanelKind.ePanel_QuickLaunch; panel++)
        {
            if (PanelForms[(int)panel] is IDDMObserverExt observer)
            {
                if (aCode == (int)RT_Workspace.TWorkspaceNotification.ProjectStructure)
                {
                    Project project = (Project)aConnective!;
                    if (project is not null)
                    {
                        observer.ProjectStructureChanged(project.ProjectAdapter());
                    }
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Casts the Output server view found by FindServerView; null when neither the stored view nor
    /// a named view exists.
    /// </summary>
    public IOutputView? OutputForm()
    {
        return (IOutputView?)FindServerView(TPanelKind.ePanel_Output);
    }

    public IChangeManager? ChangeManager => GetChangeManager();

    /// <summary>
    /// Created once from the change service with no owners and then reused.
    /// </summary>
    private IChangeManager? GetChangeManager()
    {
        if (fChangeManager is null)
        {
            fChangeManager = Core.IoCProvider.Resolve<Changes.Interfaces.IChangeService>().CreateChangeManager(null, null, null, false);
        }

        return fChangeManager;
    }

    /// <summary>
    /// Wraps the device-sheet definitions for the folder; the result is null when the object does
    /// not provide the list interface.
    /// </summary>
    public IHarnessDefinitionList? CreateHarnessDefinitionList_DeviceSheets(string aFolderPath, bool aRecursive)
    {
        BasicUtils.ObjectSupports<IHarnessDefinitionList>(new HarnessDefinitions_DeviceSheets(aFolderPath, aRecursive),
            out var lHDL);

        return lHDL;
    }

    public void DestroyHarnessDefinitionList(IHarnessDefinitionList aHarnessDefinitionList)
    {
    }

    /// <summary>
    /// Creates a document of the given kind, optionally from a template, and adds it to
    /// CurrentProject, which is the right-clicked project when one is set. Returns the new file
    /// name, or an empty string when no document was created.
    /// </summary>
    public string CreateNewDocument(string aDocKind, bool aTryToUseTemplate)
    {
        Project project = CurrentProject!;
        IServerDocument document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(aDocKind, true, aTryToUseTemplate)!;

        if (document is not null)
        {
            Core.DelphiServiceConcentrator.Instance.LoadSaveManager()
                .AddDocumentToProject(document, project.ProjectAdapter());

            GetDocumentFromPath(document.GetFileName());

            return document.GetFileName();
        }
        return string.Empty;
    }

    /// <summary>
    /// Maps the default PCB preference to a kind string; the prompt setting and any unknown value
    /// both give "Prompt".
    /// </summary>
    public string GetDefaultPcbType()
    {
        switch (Core.IoCProvider.Resolve<IWorkspacePreferences>().GetDefaultPcbKind())
        {
            case TDefaultPcbKind.dpkCylelor:
                return "PCB";

            case TDefaultPcbKind.dpkPcad:
                return "PCADPCB";

            case TDefaultPcbKind.dpkPrompt:
            default:
                return "Prompt";
        }
    }

    public IItemManagerFactory ItemManagerFactory => Core.DelphiServiceConcentrator.Instance.ItemManagerFactory();

    /// <summary>
    /// Returns true and records the file only inside a bulk section; false tells the caller to
    /// handle the ownership warning itself.
    /// </summary>
    public bool FileOwnership_BulkWarnRegister(string aFileName)
    {
        var result = fFileOwnershipInBulkWarn > 0;
        if (result)
        {
            fFileOwnershipBulkWarnList!.Add(aFileName);
        }

        return result;
    }

    public IProjectDialogsFactory GetProjectDialogsFactory()
    {
        return WorkspaceUtils.GetProjectDialogsFactory();
    }

    /// <summary>
    /// Checks CurrentProject first, then each open project in order, returning the first that holds
    /// the document.
    /// </summary>
    public Project? GetProjectFromDocumentPath(string documentPath)
    {
        if ((CurrentProject is not null) && (CurrentProject.GetDocumentFromPath(documentPath) is not null))
        {
            return CurrentProject;
        }

        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project project = (Project) OpenProjectList[i]!;
            if (project.GetDocumentFromPath(documentPath) is not null)
            {
                return project;
            }
        }

        return null;
    }

    public IRecentFilesManager? RecentFilesManager => GetRecentFilesManager();

    private IRecentFilesManager? GetRecentFilesManager()
    {
        return Core.DelphiServiceConcentrator.Instance.RecentFilesManager();
    }

    /// <summary>
    /// Reads both recovery parameters and returns only the enabled flag; GetRecoveryInterval does
    /// the same for the interval.
    /// </summary>
    public bool GetRecoveryIsEnabled()
    {
        var recoveryIsEnabled = false;
        var recoveryInterval = 0;
        RecoveryUtils.GetRecoveryParameters(ref recoveryIsEnabled, ref recoveryInterval);

        return recoveryIsEnabled;
    }

    public int GetRecoveryInterval()
    {
        var recoveryIsEnabled = false;
        var recoveryInterval = 0;
        RecoveryUtils.GetRecoveryParameters(ref recoveryIsEnabled, ref recoveryInterval);

        return recoveryInterval;
    }

    /// <summary>
    /// Lazy: the template manager is created on the first read and kept in FTemplateManager.
    /// </summary>
    public ITemplateManager? TemplateManager => GetTemplateManager();

    private ITemplateManager? GetTemplateManager()
    {
        if (FTemplateManager is null)
        {
            FTemplateManager = CreateTemplateManager();
        }

        return FTemplateManager;
    }

    /// <summary>
    /// Loads the template manager assembly from the system special folder by path and instantiates
    /// its factory type. Any failure is rethrown as a plain Exception whose message holds the path
    /// and the original message only.
    /// </summary>
    public ITemplateManager CreateTemplateManager()
    {
        var filePath = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.TemplateManager.dll");
        try
        {
            var ass = Assembly.LoadFrom(filePath);
            var templateManagerFactory = Activator.CreateInstance(ass.GetType("Melnotro.TemplateManager.Factory")!) as ITemplateManagerFactory;
            return templateManagerFactory!.CreateTemplateManager();
        }
        catch (Exception ex)
        {
            throw new Exception($"Create TemplateManager error ({filePath}): {ex.Message}.");
        }
    }

    /// <summary>
    /// Same loading scheme as CreateTemplateManager, but failures from loading propagate unchanged
    /// and only a factory that is not the expected interface raises the message below.
    /// </summary>
    public IWorkspaceManagerUIFactory GetWorkspaceManagerUIFactory()
    {
        var filePath = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.WorkspaceManager.UI.dll");
        var ass = Assembly.LoadFrom(filePath);
        var wmuimf = Activator.CreateInstance(ass.GetType("Melnotro.WorkspaceManager.UI.Factory")!) as IWorkspaceManagerUIFactory;
        if (wmuimf == null)
        {
            throw new Exception("Cannot get WorkspaceManagerUIFactory");
        }
        return wmuimf;
    }

    /// <summary>
    /// While the Workspace panel is in an update, only a later refresh is requested; otherwise a
    /// ProjectUpdated notification goes out now. HideProject follows the same rule.
    /// </summary>
    public void ShowProject(Project project)
    {
        project.IsHidden = false;

        if (WorkspaceForm().Updating())
        {
            WorkspaceForm().NeedUpdate();
        }
        else
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
        }
    }

    public void HideProject(Project project)
    {
        project.IsHidden = true;

        if (WorkspaceForm().Updating())
        {
            WorkspaceForm().NeedUpdate();
        }
        else
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
        }
    }

    /// <summary>
    /// True when any open project lists the document at this path as a device sheet.
    /// </summary>
    public bool IsReferencedAsDeviceSheet(string aFilePath)
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project p = (Project) OpenProjectList[i]!;
            if (p.LogicalDocuments.IsDeviceSheet(p.GetDocumentFromPath(aFilePath)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets pcbType to "PCB" and returns true without asking; CreateNewProject and
    /// CreateNewDocumentExt use it whenever the preference says to prompt.
    /// </summary>
    public bool PromptForDefaultPcbType(ref string pcbType)
    {
        pcbType = "PCB";
        return true;
    }

    /// <summary>
    /// Records that documents of aSourceDocKind depend on files with this extension. Extensions are
    /// stored lower-cased and without duplicates, so registering ".Xyz" and ".xyz" for one kind
    /// keeps one entry; kind keys match case-sensitively.
    /// </summary>
    public void RegisterDependentDocuments(string aSourceDocKind, string aDependentExtension)
    {
        if (!FDepDocKindToExtensionMap!.ContainsKey(aSourceDocKind))
        {
            List<string> val = new List<string>();
            FDepDocKindToExtensionMap.Add(aSourceDocKind, val);
        }

        var lowDependentExt = aDependentExtension.ToLower();
        List<string> value = FDepDocKindToExtensionMap[aSourceDocKind];

        if (!value.Contains(lowDependentExt))
        {
            value.Add(lowDependentExt);
        }
    }

    /// <summary>
    /// Logs in with UI when there is no server manager or session, then shows the design data open
    /// dialog. On success the GUID, name and type come from the dialog, and the assembly revisions
    /// are fetched again by GUID. Any failed step returns false with null outputs.
    /// </summary>
    public bool SelectManagedProject(out string aManagedProjectGUID,
        out string aManagedProjectName,
        out string aManagedProjectType,
        out IInterfaceList aAssemblyRevisions)
    {
        aManagedProjectGUID = null!;
        aManagedProjectName = null!;
        aManagedProjectType = null!;
        aAssemblyRevisions = null!;

        Rt_EDMS.IEDMS_DXPServerManager? eDXPServerManager = DXP.Edms.GetDxpServerManager();
        if (eDXPServerManager is null || string.IsNullOrEmpty(eDXPServerManager.GetSessionID()))
        {
            if (!DXP.Edms.GetDxpServerManager().LoginWithUI(string.Empty))
                return false;
        }

        var lEDesignDataVcsBasedProjectActions = GlobalVars.Client.GetServerModuleByName("EDesignData") as Rt_EDesignData.IEDesignData_VcsBasedProjectActions;
        if (lEDesignDataVcsBasedProjectActions is null)
        {
            return false;
        }

        if (!lEDesignDataVcsBasedProjectActions.OpenDialogEx(out var designVault,
                out aManagedProjectName,
                out _,
                out _,
                out aManagedProjectGUID,
                out aManagedProjectType,
                out IInterfaceList lAssemblyRevisions))
        {
            return false;
        }

        aAssemblyRevisions = GetAssemblyRevisions(aManagedProjectGUID);
        return true;
    }

    public void SetRecoveryParameters(bool isEnabled, int interval)
    {
        RecoveryUtils.SetRecoveryParameters(isEnabled, interval);
    }

    /// <summary>
    /// Finds the component structure with this library reference and unique id in the project's
    /// top-level structure. It resets the field first, so any empty argument or missing project or
    /// structure leaves it null.
    /// </summary>
    public void SetRightClickCompStructure(string aProjectPath, string aLibReference, string aUniqueId)
    {
        RightClickCompStructure = null;

        if (string.IsNullOrEmpty(aProjectPath) || string.IsNullOrEmpty(aLibReference) || string.IsNullOrEmpty(aUniqueId))
        {
            return;
        }

        Project? project = GetProjectFromPath(aProjectPath);

        if (project is null)
        {
            return;
        }

        if (project.GetTopLevelDocumentStructure() is null)
        {
            return;
        }

        RightClickCompStructure = FindCompStructureByUniqueIdAndDesignator(project.GetTopLevelDocumentStructure()!, aLibReference, aUniqueId);
    }

    /// <summary>
    /// Searches the components at this level before descending into logical substructures in order,
    /// depth-first; the loop conditions stop at the first match.
    /// </summary>
    private static ComponentStructure? FindCompStructureByUniqueIdAndDesignator(DocumentStructure aDocumentStructure, string aLibReference, string aUniqueId)
    {
        ComponentStructure? RetVal = null;

        if (aDocumentStructure is null)
        {
            return RetVal;
        }

        for (int i = 0; i < aDocumentStructure.GetComponentCount() && RetVal is null; i++)
        {
            ComponentStructure compStructure = aDocumentStructure.GetComponentStructure(i);

            if (DXP.StringUtils.SameText(aLibReference, compStructure.GetLibraryReference()) && compStructure.IsContainedUniqueId(aUniqueId))
            {
                RetVal = compStructure;
            }
        }

        if (RetVal is not null)
        {
            return RetVal;
        }

        for (int i = 0; i < aDocumentStructure.GetLogicalSubStructureCount() && RetVal is null; i++)
        {
            DocumentStructure logical = aDocumentStructure.GetLogicalSubStructure(i)!;
            if (logical is not null)
            {
                RetVal = FindCompStructureByUniqueIdAndDesignator(logical, aLibReference, aUniqueId);
            }
        }

        return RetVal;
    }

    /// <summary>
    /// Only flags each project; the backup saving happens elsewhere.
    /// </summary>
    public void SaveAllToBackup()
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project? project = (Project) OpenProjectList[i]!;
            project.SetNeedsToSaveBackup();
        }
    }

    /// <summary>
    /// Looks for the first project whose managed documents path holds the file. SCH gives the
    /// schematic sheet image and OUTPUTJOB the managed output job image; any other kind keeps -1
    /// and the search goes on with later projects. Returns -1 when nothing matches.
    /// </summary>
    public int GetManagedDocumentImageIndex(string aFilePath)
    {
        int result = -1;
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            if (EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(((Project) OpenProjectList[i]!).ProjectFullPath(), aFilePath))
            {
                string lDocKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(aFilePath);
                if (DXP.StringUtils.SameText(lDocKind, "SCH"))
                {
                    result = Images.Consts.cImageIndexSchematicSheet;
                }
                else if (DXP.StringUtils.SameText(lDocKind, "OUTPUTJOB"))
                {
                    result = Images.Consts.cImageIndexManagedOutputJob;
                }

                if (result != -1)
                {
                    return result;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Places the item revision into the document of the current view. SCH and HarnessWiringDiagram
    /// use the schematic placement, PCB and PCBLIB the PCB placement with its own argument order,
    /// and any other kind, or no library interface, view or document, returns false.
    /// </summary>
    public bool UseItemRevision(string aVaultGUID, string aItemGUID, string aRevisionGUID, string aSelectedItemGUID, string aSelectedItemRevisionGUID, string aParams)
    {
        RT_LibraryInterface.ILibraryInterface? libraryInterface = EDP.Utils.GetLibraryInterface();

        if (libraryInterface is null || GlobalVars.Client.GetCurrentView() is null)
        {
            return false;
        }

        var lCurrentDoc = GlobalVars.Client.GetCurrentView()!.GetOwnerDocument();

        if (lCurrentDoc is null)
        {
            return false;
        }

        var docKind = lCurrentDoc.GetKind();
        if (DXP.StringUtils.SameText(docKind, "SCH"))
        {
            return libraryInterface.PlaceHWPartIntoSchematic_ExtPcb(aVaultGUID, aItemGUID, aRevisionGUID,
                aParams, aSelectedItemGUID, aSelectedItemRevisionGUID);
        }
        else if (DXP.StringUtils.SameText(docKind, "PCB") || DXP.StringUtils.SameText(docKind, "PCBLIB"))
        {
            return libraryInterface.PlaceHWPartIntoPCB_ExtPcb(aVaultGUID, aItemGUID, aSelectedItemGUID,
                aSelectedItemRevisionGUID, aRevisionGUID);
        }
        else if (DXP.StringUtils.SameText(docKind, "HarnessWiringDiagram"))
        {
            return libraryInterface.PlaceHWPartIntoSchematic_ExtPcb(aVaultGUID, aItemGUID, aRevisionGUID,
                aParams, aSelectedItemGUID, aSelectedItemRevisionGUID);
        }

        return false;
    }

    /// <summary>
    /// Set in the constructor and never replaced.
    /// </summary>
    public IDXPProductBranding ProductBranding()
    {
        return fProductBranding!;
    }

    /// <summary>
    /// Creates the BOM object for the parent vault and revision and loads the file into it; null
    /// when the factory gives none.
    /// </summary>
    public IDXPFileBOM? DM_ParseBom(string aParentVaultGUID, string aParentRevisionGUID, string aFileName)
    {
        IDXPFileBOM? lResult = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateFileBOM(aParentVaultGUID, aParentRevisionGUID);

        if (lResult is null)
        {
            return lResult;
        }

        lResult.LoadFile(aFileName);

        return lResult;
    }

    /// <summary>
    /// Resolves the client's current document path through the open projects; null when the client
    /// has no current document.
    /// </summary>
    public SourceDocument? GetCurrentDocumentAccordingToClient()
    {
        string lCurrentDocumentPath = GetCurrentDocumentPathAccordingToClient();

        if (!string.IsNullOrEmpty(lCurrentDocumentPath))
        {
            return GetDocumentFromPath(lCurrentDocumentPath);
        }

        return null;
    }

    public bool IsManuallyGenerated()
    {
        return fManuallyGenerated;
    }

    /// <summary>
    /// Returns the stored current project and ignores the right-click override that CurrentProject
    /// applies.
    /// </summary>
    public Project? InternalCurrentProject => FCurrentProject;

    public IMessageView? MessageListForm()
    {
        return (IMessageView?)FindServerView(TPanelKind.ePanel_MessageList);
    }

    public IReferenceDesignManager? ReferenceDesignManager => GetReferenceDesignManager();

    /// <summary>
    /// Lazy like GetTemplateManager: created once on first read and then reused.
    /// </summary>
    private IReferenceDesignManager? GetReferenceDesignManager()
    {
        if (FReferenceDesignManager is null)
        {
            FReferenceDesignManager = CreateReferenceDesignManager();
        }

        return FReferenceDesignManager;
    }

    /// <summary>
    /// Same loading and error-wrapping scheme as CreateTemplateManager, for the reference design
    /// manager assembly.
    /// </summary>
    public IReferenceDesignManager CreateReferenceDesignManager()
    {
        var filePath = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.ReferenceDesignManager.dll");
        try
        {
            var ass = Assembly.LoadFrom(filePath);
            var RDMf = Activator.CreateInstance(ass.GetType("Melnotro.ReferenceDesignManager.Factory")!) as IReferenceDesignManagerFactory;
            return RDMf!.CreateReferenceDesignManager();
        }
        catch (Exception ex)
        {
            throw new Exception($"Create ReferenceDesignManager error ({filePath}): {ex.Message}.");
        }
    }
    
    /// <summary>
    /// With project tracking off, any non-null project may be made current. With tracking on, it is
    /// allowed only when there is no current document, the document belongs to aProject, or it is a
    /// global control panel. The current document here is the right-clicked document when one is
    /// set.
    /// </summary>
    public bool CanSetAsCurrentProject(Project aProject)
    {
        if (aProject is null)
        {
            return false;
        }

        bool canSet = !Core.IoCProvider.Resolve<IWorkspacePreferences>().GetTrackProject();
        if (!canSet)
        {
            var lDocument = CurrentDocument();
            if (lDocument is null)
            {
                canSet = true;
            }
            else
            {
                canSet = (aProject.GetDocumentFromPath(lDocument.FullPath!) is not null) || DocumentIsGlobalControlPanel(lDocument);
            }
        }

        return canSet;
    }

    /// <summary>
    /// Check whether the the document is Global Control Panel, not project level control panel.
    /// The Global Control Panel is belong to the Free documents project
    /// </summary>
    public bool DocumentIsGlobalControlPanel(SourceDocument aDocument)
    {
        if (aDocument is null)
        {
            return false;
        }

        // A document counts only when its kind is a control panel and it belongs to the
        // free-documents project.
        var isControl = DocumentIsControlPanel(aDocument.FullPath!);
        if (isControl)
        {
            isControl = aDocument.Project == FreeDocumentsProject;
        }

        return isControl;
    }

    /// <summary>
    /// Uses the open document's kind, or the kind derived from the path when it is not open. The
    /// window kind must belong to one of five classes: ControlPanel, WebApp, LibraryMigrator,
    /// Engagement or ProjectHistory.
    /// </summary>
    public bool DocumentIsControlPanel(string documentPath)
    {
        var serverDocument = GlobalVars.Client.GetDocumentByPath(documentPath);
        var docKind = serverDocument is null ? GlobalVars.Client.GetDocumentKindFromDocumentPath(documentPath) : serverDocument.GetKind();
        var serverWindowKind = GlobalVars.Client.GetWindowKindByName(docKind);
        return serverWindowKind is not null && (serverWindowKind.IsOfWindowKindClass("ControlPanel") || serverWindowKind.IsOfWindowKindClass("WebApp") || 
            serverWindowKind.IsOfWindowKindClass("LibraryMigrator") || serverWindowKind.IsOfWindowKindClass("Engagement") || serverWindowKind.IsOfWindowKindClass("ProjectHistory"));
    }

    /// <summary>
    /// Both projects must be in the list. The source is deleted first and inserted at the target
    /// index found before the deletion, and the panels get the same two indices. For example, in
    /// [P0, P1, P2, P3] moving P1 onto P3 gives [P0, P2, P3, P1], and moving P3 onto P1 gives [P0,
    /// P3, P1, P2].
    /// </summary>
    public bool MoveProject(Project sourceProject, Project targetProject)
    {
        var sourceIndex = OpenProjectList!.IndexOf(sourceProject);
        if (sourceIndex < 0)
        {
            return false;
        }

        var targetIndex = OpenProjectList.IndexOf(targetProject);
        if (targetIndex < 0)
        {
            return false;
        }

        OpenProjectList.Delete(sourceIndex);
        OpenProjectList.Insert(targetIndex, sourceProject);

        for (TPanelKind panel = TPanelKind.ePanel_NewDocuments; panel <= TPanelKind.ePanel_QuickLaunch; panel++)
        {
            PanelForms[(int) panel]?.MoveProject(sourceIndex, targetIndex);
        }

        return true;
    }
   
    /// <summary>
    /// ORs OwnsProject over every open project without stopping early, so each project is asked.
    /// </summary>
    public bool ProjectIsOwned(Project aProject)
    {
        if (aProject is null)
        {
            return false;
        }

        bool owned = false;

        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            owned |= ((Project) OpenProjectList[i]!).OwnsProject(aProject);
        }

        return owned;
    }

    /// <summary>
    /// True only when this exact instance is in the open list; matching path or GUID is not enough.
    /// </summary>
    public bool ProjectIsValid(Project project)
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            if (OpenProjectList[i] == project)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Matches the project by its full path and returns that project's highlighter, or null when it
    /// is not open here.
    /// </summary>
    public ProjectServices.Interfaces.INavigationHighlighter? GetNavigationHighlighterForProject(IProject project)
    {
        var lProject = GetProjectFromPath(project.DM_ProjectFullPath());
        if (lProject is not null)
        {
            return lProject.NavigationHighlighter();
        }

        return null;
    }

    /// <summary>
    /// Same kind lookup as DocumentIsControlPanel, checking only the "EditableControlPanel" class.
    /// </summary>
    public bool DocumentIsEditableControlPanel(string documentPath)
    {
        var serverDocument = GlobalVars.Client.GetDocumentByPath(documentPath);
        var docKind = serverDocument == null ? GlobalVars.Client.GetDocumentKindFromDocumentPath(documentPath) : serverDocument.GetKind();
        var serverWindowKind = GlobalVars.Client.GetWindowKindByName(docKind);
        return serverWindowKind is not null && serverWindowKind.IsOfWindowKindClass("EditableControlPanel");
    }

    /// <summary>
    /// Only documents currently open in the client can match; a path that is not open returns
    /// false.
    /// </summary>
    public bool DocumentIsLayerStack(string documentPath)
    {
        var serverDocument = GlobalVars.Client.GetDocumentByPath(documentPath);
        return serverDocument is not null && DXP.StringUtils.SameText("LsmPcbDoc", serverDocument.GetKind());
    }

    public bool DocumentIsProject(string documentPath)
    {
        return BasicUtils.PathIsProjectFile(documentPath);
    }

    /// <summary>
    /// Returns the stored list itself, so changes by the caller alter the registration.
    /// </summary>
    public List<string>? GetDependentDocumentExtensionBySourceKind(string aSourceDocKind)
    {
        if (FDepDocKindToExtensionMap.ContainsKey(aSourceDocKind))
        {
            return FDepDocKindToExtensionMap[aSourceDocKind];
        }

        return null;
    }

    /// <summary>
    /// Solution files and virtual documents are never added. When a document is recorded as closed,
    /// the New Documents panel refreshes its recent list.
    /// </summary>
    public void AddRecentDocument(string documentPath, bool opened)
    {
        if (BasicUtils.PathIsSolutionFile(documentPath))
        {
            return;
        }

        if (IsVirtualDocument(documentPath))
        {
            return;
        }

        Core.DelphiServiceConcentrator.Instance.LoadSaveManager().AddRecentDocument(documentPath, opened);

        if (!opened)
        {
            (PanelForms[(int)TPanelKind.ePanel_NewDocuments] as IWSM_NewDocumentForm)?.FillRecent();
        }
    }

    /// <summary>
    /// Counts as virtual when the path is not an existing file, the document is in fileless
    /// editing, or its kind is EDITSCRIPTINSTRUMENT.
    /// </summary>
    private static bool IsVirtualDocument(string fullPath)
    {
        if (!DXP.RtUtils.IsFullPathToExistingFile(fullPath) ||
            EDP.RtEdmsUtils.IsDocumentFileLessEditing(fullPath))
        {
            return true;
        }

        if (DXP.StringUtils.SameText(GlobalVars.Client.GetDocumentKindFromDocumentPath(fullPath), "EDITSCRIPTINSTRUMENT"))
        {
            return true;
        }

        return false;

    }

    /// <summary>
    /// Records every open project except the free-documents project as a closed recent document.
    /// </summary>
    public void AddProjectsToRecentDocumentsList()
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project project = (Project) OpenProjectList[i]!;
            if (project is FreeDocumentsProject)
            {
                continue;
            }

            Core.DelphiServiceConcentrator.Instance.LoadSaveManager()
                .AddRecentDocument(project.ProjectFullPath(), false);
        }
    }

    /// <summary>
    /// Finds the panel whose name matches the removed view and clears its view and form slots only
    /// when the stored view is that same instance. On a mismatch or an empty slot the method
    /// returns at once.
    /// </summary>
    public void ServerViewRemoving(IServerView aView)
    {
        for (TPanelKind panelKind = 0; panelKind <= TPanelKind.ePanel_QuickLaunch; panelKind++)
        {
            if (DXP.StringUtils.SameText(PanelViewNames[(int)panelKind], aView.GetViewName()))
            {
                IServerView? panelView = PanelViews[(int)panelKind];
                if (panelView is null)
                {
                    return;
                }

                if (aView != panelView)
                {
                    return;
                }

                PanelViews[(int)panelKind] = null;
                PanelForms[(int)panelKind] = null;
            }
        }
    }

    /// <summary>
    /// Static, so shared by every Workspace instance. Any notification that reaches
    /// HandleNotification while another is being handled, including ones broadcast by the handlers
    /// themselves, is dropped rather than queued.
    /// </summary>
    private static bool recursionTrap = false;

    /// <summary>
    /// Routes by the first interface in this order that the notification implements, so a
    /// notification that implements several is handled only as the first. The trap is reset in
    /// finally so an exception does not block later notifications.
    /// </summary>
    public void HandleNotification(INotification notification)
    {
        if (recursionTrap)
        {
            return;
        }

        recursionTrap = true;

        try
        {
            if (notification is IPortalNotification portalNotification)
            {
                HandlePortalNotification(portalNotification);
            }
            else if (notification is IDocumentNotification documentNotification)
            {
                HandleDocumentNotification(documentNotification);
            }
            else if (notification is IViewNotification viewNotification)
            {
                HandleViewNotification(viewNotification);
            }
            else if (notification is IModuleNotification moduleNotification)
            {
                HandleModuleNotification(moduleNotification);
            }
            else if (notification is ISystemNotification systemNotification)
            {
                HandleSystemNotification(systemNotification);
            }
            else if (notification is IVCSNotification vcsNotification)
            {
                HandleVCSNotification(vcsNotification);
            }
            else if (notification is IEDM_Notification edmsNotification)
            {
                HandleEDMNotification(edmsNotification);
            }
            else if (notification is ITypedNotification typedNotification)
            {
                HandleTypedNotification(typedNotification);
            }
        }
        finally
        {
            recursionTrap = false;
        }
    }

    /// <summary>
    /// Only the logged-in and logged-out codes are handled; both apply a per-project action through
    /// HandlePortalStatusChanged.
    /// </summary>
    public void HandlePortalNotification(IPortalNotification notification)
    {
        switch (notification.GetCode())
        {
            case RT_ClientServerInterface.Consts.cLoggedIn:
                HandlePortalLoggedIn();
                break;
            case RT_ClientServerInterface.Consts.cLoggedOut:
                HandlePortalLoggedOut();
                break;
        }
    }

    /// <summary>
    /// Takes the document path from the notification's server document. Notifications without a
    /// path are dropped, except ProjectModifiedChanged and cProjectDDMCompiled, whose handlers find
    /// the path another way; codes not listed are ignored.
    /// </summary>
    public void HandleDocumentNotification(IDocumentNotification notification)
    {
        if (notification is null)
        {
            return;
        }

        string? documentPath = null;
        var serverDocument = notification.GetServerDocument();
        if (serverDocument is not null)
        {
            documentPath = serverDocument.GetFileName();
        }

        if (string.IsNullOrEmpty(documentPath) && notification.GetCode() is not (DXP.NotificationCode.DocumentNotificationCode.ProjectModifiedChanged or RT_ClientServerInterface.Consts.cProjectDDMCompiled))
        {
            return;
        }

        switch (notification.GetCode())
        {
            case RT_ClientServerInterface.Consts.cDocumentHidden:
                HandleDocumentNotification_Hidden(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentLoading:
                HandleDocumentNotification_Loading(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentOpening:
                HandleDocumentNotification_Opening(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentNameChanging:
                HandleDocumentNotification_NameChanging(notification.GetFileName()!, documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentDisplayNameChanging:
                HandleDocumentNotification_DisplayNameChanging(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentActivating:
                HandleDocumentNotification_Activating(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentCompiled:
                HandleDocumentNotification_Compiled(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentCompiling:
                HandleDocumentNotification_Compiling(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentSaved:
                HandleDocumentNotification_Saved(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentPropertiesChanged:
                HandleDocumentNotification_PropertiesChanged(documentPath!);
                break;
            case DXP.NotificationCode.DocumentNotificationCode.PhysicalDocumentActivated:
                HandleDocumentNotification_PhysicalDocActivated(notification);
                break;
            case RT_ClientServerInterface.Consts.cDocumentOwnershipChanged:
                HandleDocumentNotification_OwnershipChanged(documentPath!);
                break;
            case DXP.NotificationCode.DocumentNotificationCode.ProjectModifiedChanged:
                HandleDocumentNotification_ProjectChanged(notification);
                break;
            case RT_ClientServerInterface.Consts.cDocumentModifiedChanged:
                HandleDocumentNotification_ModifiedChanged(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cDocumentClosing:
                HandleDocumentNotification_Closing(documentPath!);
                break;
            case RT_ClientServerInterface.Consts.cProjectDDMCompiled:
                HandleDocumentNotification_ProjectDDMCompiled(notification);
                break;
        }
    }

    private void HandleDocumentNotification_Hidden(string aDocumentPath)
    {
        RefreshItem(aDocumentPath);
    }

    /// <summary>
    /// Project files are not refreshed here, but any matching source document is told that it
    /// finished loading.
    /// </summary>
    private void HandleDocumentNotification_Loading(string aDocumentPath)
    {
        if (!BasicUtils.PathIsProjectFile(aDocumentPath))
        {
            RefreshItem(aDocumentPath);
        }

        SourceDocument? doc = GetDocumentFromPath(aDocumentPath);
        doc?.DocumentLoaded();
    }

    /// <summary>
    /// Opening a project file only refreshes the workspace. A document not found in any project
    /// joins the free-documents project, as a control panel document or as a logical one. A
    /// document already in a project makes that project current, unless it is a global control
    /// panel.
    /// </summary>
    private void HandleDocumentNotification_Opening(string aDocumentPath)
    {
        AddRecentDocument(aDocumentPath, true);

        if (DocumentIsProject(aDocumentPath))
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
            return;
        }

        SourceDocument? lDocument = GetDocumentFromPath(aDocumentPath);
        if (lDocument is null)
        {
            if (DocumentIsControlPanel(aDocumentPath))
            {
                FreeDocumentsProject!.AddAsControlPanelDocument(aDocumentPath);
            }
            else
            {
                FreeDocumentsProject!.AddAsLogicalDocument(aDocumentPath);
                NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated, FreeDocumentsProject);
            }
        }
        else
        {
            if ((lDocument.Project is not null) && !DocumentIsGlobalControlPanel(lDocument))
            {
                CurrentProject = (Project)lDocument.Project;
            }
        }
    }

    /// <summary>
    /// aOldName comes from the notification and aNewName from its server document. Links are not
    /// rewritten during a recovery save.
    /// </summary>
    private void HandleDocumentNotification_NameChanging(string aOldName, string aNewName)
    {
        if (fIgnoreRenameNotificationLevel > 0)
        {
            return;
        }

        if (!GlobalVars.Client.InRecoverySave())
        {
            UpdateProjectLinksForDocumentNameChange(aOldName, aNewName);
        }

        if (!DXP.Utils.IsMelnotroViewer())
        {
            PanelForms[(int)TPanelKind.ePanel_ToDoList]?.HandleNotification_DocumentNameChanging(aOldName, aNewName);
        }

        // Looked up by the new name, after the project links were updated.
        var doc = GetDocumentFromPath(aNewName);
        if (doc is not null)
        {
            ((Project)doc.Project!).EnsureHarnessFilesInProject();
        }

        // The old name is kept in the recent list as a closed document only when both names are
        // full file paths.
        if (DXP.RtUtils.IsFullPathToFile(aOldName) && DXP.RtUtils.IsFullPathToFile(aNewName))
        {
            AddRecentDocument(aOldName, false);
        }
    }

    private void HandleDocumentNotification_DisplayNameChanging(string aDocumentPath)
    {
        UpdateProjectLinksForDocumentDisplayNameChange(aDocumentPath);
    }

    /// <summary>
    /// Refreshes the item, and with project tracking on makes the activated document's project
    /// current after telling Navigator and To-Do its index. A document in a hidden project shows
    /// that project; the Workspace panel is told last.
    /// </summary>
    private void HandleDocumentNotification_Activating(string aDocumentPath)
    {
        RefreshItem(aDocumentPath);

        SourceDocument? lDocument = GetDocumentFromPath(aDocumentPath);
        if (lDocument is not null)
        {
            if (Core.IoCProvider.Resolve<IWorkspacePreferences>().GetTrackProject() && !DocumentIsGlobalControlPanel(lDocument))
            {
                Project? lProject = (Project?)lDocument.Project;
                if (lProject is not null)
                {
                    int lIndex = OpenProjectList!.IndexOf(lProject);
                    if (lIndex < 0)
                    {
                        // A project not found in the list returns here, so ShowProject and the
                        // Workspace panel update below are skipped as well.
                        return;
                    }

                    PanelForms[(int)TPanelKind.ePanel_Navigation]?.HandleNotification_DocumentActivating(lIndex);

                    if (!DXP.Utils.IsMelnotroViewer())
                    {
                        PanelForms[(int)TPanelKind.ePanel_ToDoList]?.HandleNotification_DocumentActivating(lIndex);
                    }

                    CurrentProject = lProject;
                }
            }
        }

        if ((lDocument is not null) && (lDocument.Project is not null) && (lDocument.Project as Project)!.IsHidden)
        {
            ShowProject((Project) lDocument.Project!);
        }

        WorkspaceForm().HandleNotification_DocumentActivating();
    }

    /// <summary>
    /// The path may be the project file itself or a document inside a project. Projects not in the
    /// list are ignored; otherwise the project is validated for navigation before the panels are
    /// told its index.
    /// </summary>
    private void HandleDocumentNotification_Compiled(string aDocumentPath)
    {
        Project? lProject = GetProjectFromPath(aDocumentPath);
        if (lProject is null)
        {
            SourceDocument? lDocument = GetDocumentFromPath(aDocumentPath);
            if (lDocument is not null)
            {
                lProject = (Project?)lDocument.Project;
            }
        }

        if (lProject is null)
        {
            return;
        }

        int lIndex = OpenProjectList!.IndexOf(lProject);
        if (lIndex < 0)
        {
            return;
        }

        lProject.ValidateForNavigation();
        PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_ProjectCompiled(lIndex);
        WorkspaceForm().HandleNotification_ProjectCompiled(lIndex);
    }

    /// <summary>
    /// Resolves the project as in HandleDocumentNotification_Compiled, then clears its navigation
    /// history and highlighted nets before the panels learn that compiling started.
    /// </summary>
    private void HandleDocumentNotification_Compiling(string aDocumentPath)
    {
        Project? lProject = GetProjectFromPath(aDocumentPath);
        if (lProject is null)
        {
            SourceDocument? lDocument = GetDocumentFromPath(aDocumentPath);
            if (lDocument is not null)
            {
                lProject = (Project?)lDocument.Project;
            }
        }

        if (lProject is null)
        {
            return;
        }

        int lIndex = OpenProjectList!.IndexOf(lProject);
        if (lIndex < 0)
        {
            return;
        }

        lProject.NavigationHistory().Reset();
        lProject.NavigationHighlighter().ResetHighlightedNets();
        PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_ProjectCompiling(lIndex);

        if (!DXP.Utils.IsMelnotroViewer())
        {
            PanelForms[(int) TPanelKind.ePanel_InternalProperties]?.HandleNotification_ProjectCompiling(lIndex);
        }
    }

    private void HandleDocumentNotification_Saved(string aDocumentPath)
    {
        // Finds the fileless tracker: the project's when the path is a project file, otherwise the
        // document's, falling back to the document's project when the document is not in fileless
        // editing. The modified flag and marker files are written only on the first save after
        // editing starts.
        void MarkFilelessModified(string aDocumentFileName)
        {
            EDMS_UtilitiesInterfaces.IVaultFileless? lVaultFileless = null;
            string lProjectPath = string.Empty;

            Project? lProject = GetProjectFromPath(aDocumentFileName);
            if (lProject is not null)
            {
                lVaultFileless = lProject.VaultFileless;
                lProjectPath = lProject.ProjectFullPath();
            }
            else
            {
                SourceDocument? lDocument = GetDocumentFromPath(aDocumentFileName);
                if (lDocument is not null)
                {
                    lVaultFileless = lDocument.VaultFileless;
                    lProjectPath = aDocumentFileName;
                    if ((lVaultFileless is null) || !lVaultFileless.GetIsEditing())
                    {
                        if (lDocument.Project is not null)
                        {
                            lProject = (Project) lDocument.Project;
                            lVaultFileless = lProject.VaultFileless;
                            lProjectPath = lProject.ProjectFullPath();
                        }
                    }
                }
            }

            if ((lVaultFileless is not null) && (lVaultFileless.GetIsEditing()))
            {
                if (!lVaultFileless.GetIsModified())
                {
                    lVaultFileless.SetIsModified(true);
                    EDP.RtEdmsUtils.MarkModifiedFlagFilesFileLessEditing(lProjectPath);
                }
            }
        }

        MarkFilelessModified(aDocumentPath);

        // Skipped during a recovery save so that background saves do not refresh the panels.
        if (!GlobalVars.Client.InRecoverySave())
        {
            RefreshItem(aDocumentPath);
        }
    }

    /// <summary>
    /// Ignored while rename handling is paused and during recovery saves.
    /// </summary>
    private void HandleDocumentNotification_PropertiesChanged(string aDocumentPath)
    {
        if (fIgnoreRenameNotificationLevel > 0)
        {
            return;
        }

        if (!GlobalVars.Client.InRecoverySave())
        {
            UpdateProjectLinksForDocumentPropertiesChange(aDocumentPath);
        }
    }

    /// <summary>
    /// Needs the physical-document notification interface. The project comes from the
    /// notification's server document path, directly or through a document, and Navigator gets the
    /// project index and the activated document.
    /// </summary>
    private void HandleDocumentNotification_PhysicalDocActivated(INotification aNotification)
    {
        RT_LogicalDocument.IPhysicalDocumentActivated? lSubjectNotification = aNotification as RT_LogicalDocument.IPhysicalDocumentActivated;
        if (lSubjectNotification is null)
        {
            return;
        }

        Project? lProject = GetProjectFromPath(lSubjectNotification.GetServerDocument()!.GetFileName());
        if (lProject is null)
        {
            SourceDocument? lDocument = GetDocumentFromPath(lSubjectNotification.GetServerDocument()!.GetFileName());
            if (lDocument is not null)
            {
                lProject = (Project?)lDocument.Project;
            }
        }

        if (lProject is null)
        {
            return;
        }

        int lIndex = OpenProjectList!.IndexOf(lProject);
        if (lIndex < 0)
        {
            return;
        }

        string lActivatedPhysicalDocument = lSubjectNotification.GetActivatedPhysicalDocument()!;

        PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_PhysicalDocActivated(lIndex, lActivatedPhysicalDocument);
    }

    private void HandleDocumentNotification_OwnershipChanged(string aDocumentPath)
    {
        WorkspaceForm().HandleNotification_DocumentOwnershipChanged(aDocumentPath);
    }

    /// <summary>
    /// The path comes from the server document or, without one, from the "DocumentPath"
    /// notification data. A project at that path gets its virtual BOM added or removed. When the
    /// data says "PermitIsRequired" is "True", the reply "IsAllowed" = "True" is added and the
    /// modified-changed refresh is skipped.
    /// </summary>
    private void HandleDocumentNotification_ProjectChanged(IDocumentNotification aNotification)
    {
        if (aNotification is null)
        {
            return;
        }

        bool IsPermitRequired = false;
        EDP.RtEdmsUtils.TryGetNotificationData(aNotification, out var lOutput);

        string? documentPath = null;
        var serverDocument = aNotification.GetServerDocument();
        if (serverDocument is not null)
        {
            documentPath = serverDocument.GetFileName();
        }
        else if (lOutput is not null)
        {
            lOutput.TryGetValue("DocumentPath", out documentPath);
        }

        var prj = GetProjectFromPath(documentPath!);
        if (prj is not null)
        {
            if (prj.CanAddBOMDocument())
            {
                AddVirtualBomDocumentIfNeeded(prj);
            }
            else
            {
                RemoveVirtualBomDocument(prj);
            }
        }

        if (lOutput is not null)
        {
            if (lOutput.TryGetValue("PermitIsRequired", out var lPermitIsRequired))
            {
                // true.ToString() is "True", so the comparison is case-sensitive against exactly
                // that text.
                IsPermitRequired = string.Equals(lPermitIsRequired, true.ToString());
            }
        }

        if (IsPermitRequired)
        {
            lOutput.NewPair("IsAllowed", true.ToString(), out var _);
        }

        if (!IsPermitRequired)
        {
            HandleDocumentNotification_ModifiedChanged(documentPath!);
        }
    }

    /// <summary>
    /// Refreshes the item and posts a CheckDocumentRenamed command with the path as
    /// FullDocumentPath.
    /// </summary>
    private void HandleDocumentNotification_ModifiedChanged(string aDocumentPath)
    {
        RefreshItem(aDocumentPath);

        var lParams = new ParameterList();
        lParams.AddOrReplaceParameter("FullDocumentPath", aDocumentPath);

        var lParam = lParams.ToString();
        DXP.Utils.MessageRouterPostCommandToModule("WorkspaceManager:CheckDocumentRenamed", ref lParam, null);
    }

    /// <summary>
    /// Records the document as closed. A project file removes its project, and a reuse block also
    /// drops its folder from the recent list. A free document is detached from right-click,
    /// navigation, panels and differences, and removed unless it stays in fileless editing. A
    /// document of other projects gets the same cleanup in each project that holds it.
    /// </summary>
    private void HandleDocumentNotification_Closing(string aDocumentPath)
    {
        void RemoveDocumentFromFreeDocumentsProjects(string aDocumentPath1)
        {
            SourceDocument? lDocument1 = FreeDocumentsProject!.GetDocumentFromPath(aDocumentPath1);
            if (lDocument1 is not null)
            {
                FreeDocumentsProject.DoRemoveSourceDocument(lDocument1);
            }
        }

        // Only for HTML or XML documents whose navigation address uses the file protocol: the
        // address path loses its first character and turns forward slashes into backslashes, so
        // "/C:/dir/page.html" becomes "C:\dir\page.html". A free document with that path is
        // removed.
        void RemoveDuplicatedPickATaskDocument(SourceDocument sourceDocument1, string aDocumentPath1)
        {
            if (!DXP.StringUtils.SameText(sourceDocument1.DocumentKind(), "HTML") && !DXP.StringUtils.SameText(sourceDocument1.DocumentKind(), "XML"))
            {
                return;
            }

            if (GlobalVars.Client is null)
            {
                return;
            }

            if (GlobalVars.Client.GetNavigationSystem() is null)
            {
                return;
            }

            IServerDocument? lServerDocument = GlobalVars.Client.GetDocumentByPath(aDocumentPath1);

            if (lServerDocument is null)
            {
                return;
            }

            if (lServerDocument is not INavigateAttributes lFirstNaviDoc)
            {
                return;
            }

            var lFirst = lFirstNaviDoc.GetAddress();
            if (lFirst is not null)
            {
                var protocol = string.Empty;
                var path = string.Empty;
                var anchor = string.Empty;

                GlobalVars.Client.GetNavigationSystem()!.ParseDestinationString(lFirst!, ref protocol, ref path, ref anchor);
                if (!DXP.StringUtils.SameText(protocol, "file"))
                {
                    return;
                }

                var pathX = path;
                string lFilePath = pathX.Substring(1, pathX.Length - 1).Replace("/", "\\");
                RemoveDocumentFromFreeDocumentsProjects(lFilePath);
            }
        }

        AddRecentDocument(aDocumentPath, false);

        if (DocumentIsProject(aDocumentPath))
        {
            Project? lProject = GetProjectFromPath(aDocumentPath);
            if (lProject is not null)
            {
                // Reuse blocks also have their folder removed from the recent list.
                if (lProject.IsReuseBlock())
                {
                    RemoveSamePathFromRecentDocument(aDocumentPath);
                }

                RemoveProject(lProject);
            }
        }
        else
        {
            SourceDocument? lDocument = FreeDocumentsProject!.GetDocumentFromPath(aDocumentPath);
            if (lDocument is not null)
            {
                if (RightClickDoc == lDocument)
                {
                    RightClickDoc = null;
                }

                lDocument.InvalidateForNavigation();

                // Panels address the free-documents project by its list index; when it is not in
                // the list they are not told.
                int lIndex = OpenProjectList!.IndexOf(FreeDocumentsProject);
                if (lIndex >= 0)
                {
                    PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_DocumentClosing(lIndex, aDocumentPath);

                    if (!DXP.Utils.IsMelnotroViewer())
                    {
                        PanelForms[(int) TPanelKind.ePanel_InternalProperties]?.HandleNotification_DocumentClosing(lIndex, aDocumentPath);
                    }
                }

                IProjectDelphiHelper lHelper = FreeDocumentsProject.GetDelphiHelper();
                IntPtr tv = lHelper.GetTreeView_Differences();
                if (tv != IntPtr.Zero)
                {
                    Rt_TreeListAdapter.ITree lTA = lHelper.GetTreeAdapter(tv)!;
                    lTA?.ClearNodes();
                }

                lDocument.Reset();

                // A document in fileless editing stays in the free-documents project unless the
                // application is shutting down.
                if (fIsInShutdown || !lDocument.VaultFileless.GetIsEditing())
                {
                    FreeDocumentsProject.RemoveDocumentAndAssociatedHarnessFile(lDocument, true);
                    NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated, FreeDocumentsProject);
                }

                RemoveDuplicatedPickATaskDocument(lDocument, aDocumentPath);
                lDocument.DocumentUnloaded();

                if (fIsInShutdown || !lDocument.VaultFileless.GetIsEditing())
                {
                    lDocument = null;
                }

                SourceDocument? lScrapDocument = FreeDocumentsProject.GetScrapDocument(aDocumentPath, false);
                if (lScrapDocument is not null)
                {
                    FreeDocumentsProject.RemoveScrapDocument(lScrapDocument);
                    lScrapDocument = null;
                }
            }
            else
            {
                // Every project holding the path is handled, without stopping at the first, and
                // each panel gets that project's index i.
                for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
                {
                    var project = (Project)OpenProjectList[i]!;
                    if (project is null)
                    {
                        continue;
                    }

                    lDocument = project.GetDocumentFromPath(aDocumentPath);
                    if (lDocument is not null)
                    {
                        if (RightClickDoc == lDocument)
                        {
                            RightClickDoc = null;
                        }

                        project.InvalidateForNavigation(aDocumentPath);
                        PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_DocumentClosing(i,
                            aDocumentPath);
                        if (!DXP.Utils.IsMelnotroViewer())
                        {
                            PanelForms[(int) TPanelKind.ePanel_InternalProperties]?.HandleNotification_DocumentClosing(i,
                                aDocumentPath);
                        }

                        // The Differences tree cleared here is the one from the free-documents
                        // project's helper, for every project.
                        IProjectDelphiHelper lProjectDelphiHelper = FreeDocumentsProject.GetDelphiHelper();
                        IntPtr tv = lProjectDelphiHelper.GetTreeView_Differences();
                        if (tv != IntPtr.Zero)
                        {
                            Rt_TreeListAdapter.ITree lTreeAdaptor = lProjectDelphiHelper.GetTreeAdapter(tv)!;
                            lTreeAdaptor?.ClearNodes();
                        }

                        SourceDocument? lScrapDocument = project.GetScrapDocument(aDocumentPath, false);
                        if (lScrapDocument is not null)
                        {
                            project.RemoveScrapDocument(lScrapDocument);
                            lScrapDocument = null;
                        }

                        lDocument.DocumentUnloaded();
                    }
                }
            }
        }

        WorkspaceForm().HandleNotification_DocumentClosing(aDocumentPath);
    }

    /// <summary>
    /// Uses the notification's file name as the project path and adds a virtual BOM document when
    /// that project needs one.
    /// </summary>
    private void HandleDocumentNotification_ProjectDDMCompiled(IDocumentNotification aNotification)
    {
        if (aNotification is null)
        {
            return;
        }

        string documentPath = aNotification.GetFileName()!;
        var project = GetProjectFromPath(documentPath);
        if (project is not null)
        {
            AddVirtualBomDocumentIfNeeded(project);
        }
    }

    /// <summary>
    /// Codes not listed are ignored; the navigation handlers receive the notification as a plain
    /// INotification and cast it to the interface they need.
    /// </summary>
    public void HandleViewNotification(IViewNotification notification)
    {
        switch (notification.GetCode())
        {
            case RT_ClientServerInterface.Consts.cObjectNavigated:
                HandleViewNotification_ObjectNavigated((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cGroupNavigated:
                HandleViewNotification_GroupNavigated((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cObjectCrossprobed:
                HandleViewNotification_ObjectCrossProbed((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cGroupCrossprobed:
                HandleViewNotification_GroupCrossProbed((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cNavigationHistory:
                HandleViewNotification_NavigationHistory((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cRefreshNavigationPanels:
                HandleViewNotification_RefresNavigationPanels();
                break;
            case RT_ClientServerInterface.Consts.cApplicationStartupComplete:
                HandleViewNotification_AppStartupComplete((INotification)notification);
                break;
            case RT_ClientServerInterface.Consts.cBeginRefreshNavigationPanels:
                HandleViewNotification_BeginRefresNavigationPanels();
                break;
        }
    }

    /// <summary>
    /// The object is added to the project's navigation history only when NavigateToObject reports
    /// success.
    /// </summary>
    private void HandleViewNotification_ObjectNavigated(INotification aNotification)
    {
        INavigationNotification? lNotification = aNotification as INavigationNotification;
        if (lNotification is null)
        {
            return;
        }

        Project? project = null;
        IDMObject? dmObject = null;
        TNavigationActionSet anActionSet = new TNavigationActionSet();
        if (!ReadNotification(lNotification, ref project, ref dmObject, ref anActionSet, null))
        {
            return;
        }

        if (NavigateToObject(project!, dmObject!, anActionSet))
        {
            project!.NavigationHistory().AddDMObject(dmObject, anActionSet);
        }
    }

    /// <summary>
    /// Collects the group's objects into a list and navigates with the focused object in front.
    /// </summary>
    private void HandleViewNotification_GroupNavigated(INotification aNotification)
    {
        IGroupNavigationNotification? lNotification = aNotification as IGroupNavigationNotification;
        if (lNotification is null)
        {
            return;
        }

        Project? project = null;
        IDMObject? dmObject = null;
        TNavigationActionSet anActionSet = new TNavigationActionSet();
        IInterfaceListAdapter lObjectList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
        if (ReadNotification(lNotification, ref project, ref dmObject, ref anActionSet, lObjectList))
        {
            NavigateToGroup(project!, dmObject!, anActionSet, lObjectList);
        }
        lObjectList = null!;
    }

    /// <summary>
    /// Cross-select mode is switched off during the cross-probe and restored in finally to its
    /// earlier value.
    /// </summary>
    private void HandleViewNotification_ObjectCrossProbed(INotification aNotification)
    {
        INavigationNotification? lNotification = aNotification as INavigationNotification;
        if (lNotification is null)
        {
            return;
        }

        Project? project = null;
        IDMObject? dmObject = null;
        TNavigationActionSet anActionSet = new TNavigationActionSet();
        if (!ReadNotification(lNotification, ref project, ref dmObject, ref anActionSet, null))
        {
            return;
        }

        IWorkspacePreferences preferencesService = Core.IoCProvider.Resolve<IWorkspacePreferences>();

        bool crossSelectMode = preferencesService.GetCrossSelectMode();
        preferencesService.SetCrossSelectMode(false);
        try
        {
            project!.NavigationCrossprober().CrossProbeToObject(dmObject!, project.NavigationHighlighter().GetState_HighlightMethodSet(),
                lNotification.GetDocumentFullPath()!);
        }
        finally
        {
            preferencesService.SetCrossSelectMode(crossSelectMode);
        }
    }

    /// <summary>
    /// Cross-probes the whole group with the project's current highlight method set.
    /// </summary>
    private void HandleViewNotification_GroupCrossProbed(INotification aNotification)
    {
        INavigationNotification? lNotification = aNotification as INavigationNotification;
        if (lNotification is null)
        {
            return;
        }
        
        IInterfaceListAdapter objectList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
        try
        {
            Project? project = null;
            IDMObject? dmObject = null;
            TNavigationActionSet anActionSet = new TNavigationActionSet();
            if (ReadNotification(lNotification, ref project, ref dmObject, ref anActionSet, objectList))
            {
                project!.NavigationCrossprober().CrossProbeToGroup(objectList, project.NavigationHighlighter().GetState_HighlightMethodSet(), lNotification.GetDocumentFullPath());
            }
        }
        finally
        {
            objectList = null!;
        }
    }

    /// <summary>
    /// The document is opened before navigating, and the result is not added to the history, so
    /// stepping through history does not record itself.
    /// </summary>
    private void HandleViewNotification_NavigationHistory(INotification aNotification)
    {
        INavigationNotification? lNotification = aNotification as INavigationNotification;
        if (lNotification is null)
        {
            return;
        }

        Project? project = null;
        IDMObject? dmObject = null;
        TNavigationActionSet anActionSet = new TNavigationActionSet();
        if (!ReadNotification(lNotification, ref project, ref dmObject, ref anActionSet, null))
        {
            return;
        }

        Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(lNotification.GetDocumentFullPath()!, true, false, true, string.Empty);
        NavigateToObject(project!, dmObject!, anActionSet);
    }

    /// <summary>
    /// Refreshes the Navigator for CurrentProject's index; does nothing without a current project,
    /// a Navigator form, or a listed project.
    /// </summary>
    private void HandleViewNotification_RefresNavigationPanels()
    {
        if (CurrentProject is null)
        {
            return;
        }

        if (PanelForms[(int) TPanelKind.ePanel_Navigation] is null)
        {
            return;
        }

        int lIndex = OpenProjectList!.IndexOf(CurrentProject);
        if (lIndex < 0)
        {
            return;
        }

        PanelForms[(int) TPanelKind.ePanel_Navigation]!.HandleNotification_Refresh(lIndex);
    }

    /// <summary>
    /// Tells the Workspace panel that application startup has completed.
    /// </summary>
    private void HandleViewNotification_AppStartupComplete(INotification notification)
    {
        WorkspaceForm().HandleNotification_ApplicationStarted();
    }
    
    /// <summary>
    /// Same checks as HandleViewNotification_RefresNavigationPanels, announcing the start of a
    /// refresh instead.
    /// </summary>
    private void HandleViewNotification_BeginRefresNavigationPanels()
    {
        if (CurrentProject is null)
        {
            return;
        }

        if (PanelForms[(int) TPanelKind.ePanel_Navigation] is null)
        {
            return;
        }

        int lIndex = OpenProjectList!.IndexOf(CurrentProject);
        if (lIndex < 0)
        {
            return;
        }

        PanelForms[(int) TPanelKind.ePanel_Navigation]!.HandleNotification_BeginRefresh(lIndex);
    }

    public void HandleModuleNotification(IModuleNotification notification)
    {
        try
        {
            notification.GetCode();
        }
        catch
        {
            DXP.Utils.ShowError("Failed to close documents");
        }
    }

    /// <summary>
    /// Connected and disconnected share one handler, which gets the code to tell them apart; other
    /// codes are ignored.
    /// </summary>
    public void HandleSystemNotification(ISystemNotification systemNotification)
    {
        int lCode = systemNotification.GetCode();
        switch (lCode)
        {
            case RT_ClientServerInterface.Consts.cVersionControlPreferencesChanged:
                HandleVcsPreferencesChanged();
                break;
            case RT_ClientServerInterface.Consts.cDXPServerAfterVCSRepoListChanged:
                HandleManagedRepositoryListChanged();
                break;
            case RT_ClientServerInterface.Consts.cDXPServerConnected:
            case RT_ClientServerInterface.Consts.cDXPServerDisconnected:
                HandleDxpServerConnectedOrDisconnected(systemNotification.GetCode());
                break;
        }
    }

    /// <summary>
    /// Each project gets a new VCS project from the current manager with no named provider; when no
    /// manager is available the existing one is kept. One notification follows for the whole
    /// workspace.
    /// </summary>
    public void HandleVcsPreferencesChanged()
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            var project = (Project) OpenProjectList[i]!;

            IVcsManager? lVcsManager = null;
            if (EDP.RtVcsUtils.GetVCSManager(ref lVcsManager))
            {
                BasicUtils.ObjectSupports<IDXPProject>(project, out var dXPProject);
                project.FVCSProject = lVcsManager!.CreateVcsProject(dXPProject, project.ProjectFullPath());
            }
        }

        NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
    }

    /// <summary>
    /// Only managed projects, those with a non-empty ManagedProjectGUID, are told.
    /// </summary>
    private void HandleManagedRepositoryListChanged()
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project lProject = (Project) OpenProjectList[i]!;
            if (!string.IsNullOrEmpty(lProject.ManagedProjectGUID))
            {
                lProject.HandleManagedRepositoryListChanged();
            }
        }
    }

    /// <summary>
    /// Each managed project refreshes its vault status and cached managed output jobs. On connect
    /// it also subscribes to the notification service when shared or in the enterprise vault.
    /// Subscription needs a connect code, a server manager, an enterprise vault, and the
    /// "Melnotro_AFS_Locks_Soft" feature not being allowed.
    /// </summary>
    private void HandleDxpServerConnectedOrDisconnected(int aNotificationCode)
    {
        bool IsSubscribeRequired()
        {
            if (aNotificationCode != RT_ClientServerInterface.Consts.cDXPServerConnected)
            {
                return false;
            }

            Rt_EDMS.IEDMS_DXPServerManager? lDXPServerManager = DXP.Edms.GetDxpServerManager();
            if (lDXPServerManager is null)
            {
                return false;
            }

            Rt_EDMS.IEDMS_Vault? lVault = lDXPServerManager.GetEnterpriseVault();
            if (lVault is null)
            {
                return false;
            }

            if (EDP.RtEdmsUtils.IsFeatureAllowed(lVault, "Melnotro_AFS_Locks_Soft"))
            {
                return false;
            }

            return true;
        }

        bool subscribeRequired = IsSubscribeRequired();
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project lProject = (Project) OpenProjectList[i]!;
            if (lProject.IsManaged())
            {
                if (subscribeRequired && (lProject.IsShared || string.Equals(lProject.VaultGUID, WorkspaceUtils.EnterpriseVaultGUID())))
                {
                    lProject.SubscribeToNotificationService();
                }

                lProject.HandleVaultStatusChange();
                lProject.EnsureAllCachedManagedOutputJobs();
            }
        }

        NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
    }

    /// <summary>
    /// Routes VCS codes to their handlers; for a remote project change, the notification's file
    /// names are used as a folder and the first project file found there is opened.
    /// </summary>
    public void HandleVCSNotification(IVCSNotification vcsNotification)
    {
        string fileName;
        switch (vcsNotification.GetCode())
        {
            case RT_ClientServerInterface.Consts.cVCSStatusChanged:
                HandleVCSStatusChanged(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSProjectRemotelyChanged:
                if (!SearchProjectFile(vcsNotification.GetFileNames(), out fileName))
                {
                    break;
                }
                Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(fileName, true, false, true, string.Empty);
                break;
            case RT_ClientServerInterface.Consts.cVCSProjectPushed:
                HandleVCSProjectPushed(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSProjectUpdated:
                HandleVCSProjectUpdated(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSDocumentsBeforeCommit:
                HandleVCSDocumentsBeforeCommit(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cDocumentsCommited:
                HandleVCSDocumentsCommited(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSDocumentsReverted:
                HandleVCSDocumentsReverted(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSProjectRevertedToRevision:
                HandleVCSProjectRevertedToRevision(vcsNotification);
                break;
            case RT_ClientServerInterface.Consts.cVCSDocumentsRevertedRenamed:
                // Reverted renames are queued on the dispatcher at background priority instead of
                // being handled during the notification.
                Application.Current.Dispatcher.BeginInvoke((Action) (() =>
                {
                    HandleVCSDocumentsRevertedRenamed(vcsNotification);
                }), DispatcherPriority.Background);
                break;
            case RT_ClientServerInterface.Consts.cVCSDocumentsRestored:
                HandleVCSDocumentsRestored(vcsNotification);
                break;
        }
    }

    /// <summary>
    /// Old and new names arrive as two line lists paired by position; extra lines in the longer
    /// list are ignored. With three old names and two new names, only the first two pairs are
    /// processed.
    /// </summary>
    public void HandleVCSDocumentsRevertedRenamed(IVCSNotification vcsNotification)
    {
        TStringList? leftList = new TStringList();
        TStringList? rightList = new TStringList();

        try
        {
            leftList.Text = vcsNotification.GetFileNames() ?? "";
            rightList.Text = vcsNotification.GetFileNamesExt() ?? "";

            for (int i = 0, iCount = Math.Min(leftList.Count, rightList.Count); i < iCount; i++)
            {
                ProcessDocumentForRenameReverted(leftList[i]!, rightList[i]!);
            }
        }
        finally
        {
            rightList = null;
            leftList = null;
        }
    }

    /// <summary>
    /// With a VCS project GUID, only the matching managed project is told. Otherwise each listed
    /// file maps to a project by its path or to the first project holding it, duplicates removed.
    /// The Workspace panel always receives the file names.
    /// </summary>
    public void HandleVCSStatusChanged(IVCSNotification vcsNotification)
    {
        List<Project>? GetAffectedProjectList(string aFileNames)
        {
            var result = new List<Project>();

            try
            {
                TStringList lFiles = new TStringList();
                try
                {
                    lFiles.Text = aFileNames ?? "";

                    for (int i = 0, iCount = lFiles.Count; i < iCount; i++)
                    {
                        var file = lFiles[i]!;
                        Project? lProject = GetProjectFromPath(file);
                        if (lProject is null)
                        {
                            for (int j = 0, jCount = OpenProjectList!.Count; j < jCount; j++)
                            {
                                lProject = (Project)OpenProjectList[j]!;
                                if (lProject.GetDocumentFromPath(file) is not null)
                                {
                                    break;
                                }

                                lProject = null!;
                            }
                        }

                        if (lProject is not null && !result.Contains(lProject))
                        {
                            result.Add(lProject);
                        }
                    }
                }
                finally
                {
                    lFiles = null!;
                }
            }
            catch
            {
                result = null!;
                throw;
            }

            return result;
        }

        // The GUID path skips the file list completely.
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? lProject))
            {
                lProject!.HandleVCSStatusChanged();
            }
        }
        else
        {
            List<Project>? lAffectedProjects = GetAffectedProjectList(vcsNotification.GetFileNames()!);
            try
            {
                for (int i = 0, iCount = lAffectedProjects!.Count; i < iCount; i++)
                {
                    lAffectedProjects[i].HandleVCSStatusChanged();
                }
            }
            finally
            {
                lAffectedProjects = null!;
            }
        }

        WorkspaceForm().HandleVCSNotification(vcsNotification.GetFileNames()!);
    }

    /// <summary>
    /// Only acts when the notification names a VCS project GUID that matches an open managed
    /// project.
    /// </summary>
    public void HandleVCSProjectPushed(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? lProject))
            {
                lProject!.HandleVCSProjectPushed();
            }
        }
    }

    /// <summary>
    /// Besides notifying the matching project, open documents are reloaded when
    /// ForceDocumentsReload allows it; the same pattern is used for reverted and restored documents
    /// and for reverts to a revision.
    /// </summary>
    public void HandleVCSProjectUpdated(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? project))
            {
                project!.HandleVCSProjectUpdated();
            }
        }

        if (ForceDocumentsReload())
        {
            ReloadDocuments(vcsNotification);
        }
    }
    
    /// <summary>
    /// Answers the pre-commit query by adding "Result" = "True" to the notification data when the
    /// notification carries data.
    /// </summary>
    public void HandleVCSDocumentsBeforeCommit(IVCSNotification vcsNotification)
    {
        if (EDP.RtEdmsUtils.TryGetNotificationData(vcsNotification, out var lResult))
        {
            lResult.NewPair("Result", true.ToString(), out var _);
        }
    }

    public void HandleVCSDocumentsCommited(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? lProject))
            {
                lProject!.HandleVCSDocumentsCommited();
            }
        }
    }

    public void HandleVCSDocumentsReverted(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? lProject))
            {
                lProject!.HandleVCSDocumentsReverted();
            }
        }

        if (ForceDocumentsReload())
        {
            ReloadDocuments(vcsNotification);
        }
    }

    public void HandleVCSProjectRevertedToRevision(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? project))
            {
                project!.HandleVCSProjectRevertedToRevision();
            }
        }
    
        if (ForceDocumentsReload())
        {
            ReloadDocuments(vcsNotification);
        }
    }

    public void HandleVCSDocumentsRestored(IVCSNotification vcsNotification)
    {
        if (!string.IsNullOrEmpty(vcsNotification.GetVCSProjectGUID()))
        {
            if (SearchManagedProject(vcsNotification.GetVCSProjectGUID()!, out Project? lProject))
            {
                lProject!.HandleVCSDocumentsRestored();
            }
        }

        if (ForceDocumentsReload())
        {
            ReloadDocuments(vcsNotification);
        }
    }

    /// <summary>
    /// On an EDM session disconnect the free-documents project is reported as updated.
    /// </summary>
    private void HandleEDMNotification(IEDM_Notification eDMNotification)
    {
        if (eDMNotification.GetCode() == DXP.NotificationCode.EDMNotificationCode.SessionDisconnected)
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated, FreeDocumentsProject);
        }
    }

    public void HandleTypedNotification(ITypedNotification aTypedNotification)
    {
    }

    /// <summary>
    /// Passes the idle call to each open project in list order.
    /// </summary>
    public void HandleApplicationIdle()
    {
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project project = (Project)OpenProjectList[i]!;
            project.HandleApplicationIdle();
        }
    }

    /// <summary>
    /// For PCBPROJECT the default PCB kind comes from the preferences, where the prompt setting
    /// yields "PCB". EMBEDDEDPROJECT requires the Embedded extension to be installed and otherwise
    /// warns and returns. A created project becomes current and gets its default content, and the
    /// workspace view is shown.
    /// </summary>
    public void CreateNewProject(string projectKind)
    {
        IServerDocument? document = null;
        string? pcbType = null;

        if (DXP.StringUtils.SameText(projectKind, "PCBPROJECT"))
        {
            switch (Core.IoCProvider.Resolve<IWorkspacePreferences>().GetDefaultPcbKind())
            {
                case TDefaultPcbKind.dpkCylelor:
                    pcbType = "PCB";
                    break;

                case TDefaultPcbKind.dpkPcad:
                    pcbType = "PCADPCB";
                    break;

                case TDefaultPcbKind.dpkPrompt:
                default:
                    PromptForDefaultPcbType(ref pcbType!);
                    break;
            }

            if (!string.IsNullOrEmpty(pcbType))
            {
                document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(projectKind, false, true);
            }
        }
        else if (DXP.StringUtils.SameText(projectKind, "EMBEDDEDPROJECT"))
        {
            DXP.TExtensionState extensionState = DXP.RtExtensionUtils.GetExtensionState("Embedded", "");
            if (extensionState != DXP.TExtensionState.Installed)
            {
                DXP.RtExtensionUtils.WarnInvalidExtension("Embedded", extensionState, "Cannot create Embedded project.");
                return;
            }

            document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(projectKind, false, true);
        }
        else
        {
            document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(projectKind, false, true);
        }

        if (document is not null)
        {
            Project? lProject = GetProjectFromPath(document.GetFileName());
            if (lProject is not null)
            {
                // Board projects get exactly one default PCB flag: "PCADPCB" selects PCAD and any
                // other value selects Cylelor.
                if (lProject.ObjectKind == TWorkspaceObjectId.eIdProjectBoardLevel)
                {
                    // Board projects get exactly one default PCB flag. Anything but "PCADPCB"
                    // selects Cylelor.
                    if (DXP.StringUtils.SameText(pcbType, "PCADPCB"))
                    {
                        lProject.DefaultPcbCylelor = false;
                        lProject.DefaultPcbPcad = true;
                    }
                    else
                    {
                        lProject.DefaultPcbCylelor = true;
                        lProject.DefaultPcbPcad = false;
                    }
                }

                CurrentProject = lProject;

                lProject.AddDefaultStuff(true);
            }
        }

        WorkspaceUtils.ShowWorkspaceView();
    }

    /// <summary>
    /// Chooses the target project, asks managed projects for permission, creates the document by
    /// kind, and adds it to the project unless it is a control panel or a CmpLib. DefaultPcb and
    /// DefaultPcbLib resolve from the project's default PCB type, BOM needs CanAddBOMDocument, and
    /// ReuseBlock creates a vault item without a document.
    /// </summary>
    public void CreateNewDocumentExt(string documentKind)
    {
        // Shows a progress indicator while the reuse block item is created in the enterprise vault
        // folder, and reports the elapsed milliseconds; it returns early without a vault or
        // folder, and the progress is stopped in finally.
        void CreateNewReuseBlock()
        {
            IDotNetTools lDotNetTools = Core.IoCProvider.Resolve<IDotNetTools>();
            lDotNetTools.StartLoadingProgress("Creating reuse block", "Please wait...");
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                Rt_EDMS.IEDMS_Vault? lVault = DXP.Edms.GetDxpServerManager().GetEnterpriseVault();
                if (lVault is null)
                {
                    return;
                }

                Rt_EDMS.IULB_Folder? lFolder = EDP.RtEdmsUtils.GetExistingOrDefaultVaultFolder(lVault, "E9AD78C4-DF30-4278-A945-7C2E422802EA");
                if (lFolder is null)
                {
                    return;
                }

                if (GlobalVars.EDesignData is Rt_EDesignData.IEDesignData_VaultAspectItemsPopup2 lVAItemListPopup)
                {
                    lVAItemListPopup.CreateAndEditItem(lVault, lFolder, "E9AD78C4-DF30-4278-A945-7C2E422802EA", null);
                }

                watch.Stop();
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("ReuseBlock.Create", (int) watch.ElapsedMilliseconds);
            }
            finally
            {
                lDotNetTools.StopLoadingProgress();
            }
        }

        
        Project? project;

        // CmpLib documents always go to the free-documents project. A reuse block project keeps
        // only SCH and DefaultPcb documents and sends other kinds to the free-documents project.
        if (DXP.StringUtils.SameText(documentKind, "CmpLib"))
        {
            project = FreeDocumentsProject;
        }
        else
        {
            project = CurrentProject;

            if ((project is not null) && project.IsReuseBlock() && !DXP.StringUtils.SameText(documentKind, "SCH") && !DXP.StringUtils.SameText(documentKind, "DefaultPcb"))
            {
                project = FreeDocumentsProject;
            }
        }

        if ((project is not null) && !string.IsNullOrEmpty(project.ManagedProjectGUID))
        {
            // Managed projects are asked through a BeginRename broadcast with the project path;
            // when it returns false no document is created.
            if (!EDP.RtEdmsUtils.BroadcastDocumentNotification(project.ServerDocument(), 9, DXP.NotificationCode.DocumentNotificationCode.BeginRename, true, new EDP.EDMS_PairWideString("DocumentPath", project.ProjectFullPath())))
            {
                return;
            }
        }

        IServerDocument? document = null;

        if (DXP.StringUtils.SameText(documentKind, "DefaultPcb") || DXP.StringUtils.SameText(documentKind, "DefaultPcbLib"))
        {
            string docKind = string.Empty;
            string lDefaultPcb = project!.GetDefaultPcbType();
            if (!DXP.StringUtils.SameText(lDefaultPcb, "PCB") && !DXP.StringUtils.SameText(lDefaultPcb, "PCADPCB"))
            {
                PromptForDefaultPcbType(ref lDefaultPcb);
            }

            // Maps the pair of default type and requested kind. For example, "PCADPCB" with
            // "DefaultPcbLib" becomes "PCADLIB", and "PCB" with "DefaultPcb" becomes "PCB"; any
            // other pair creates nothing.
            if (DXP.StringUtils.SameText(lDefaultPcb, "PCB") && DXP.StringUtils.SameText(documentKind, "DefaultPcb"))
            {
                docKind = "PCB";
            }
            else if (DXP.StringUtils.SameText(lDefaultPcb, "PCB") && DXP.StringUtils.SameText(documentKind, "DefaultPcbLib"))
            {
                docKind = "PCBLIB";
            }
            else if (DXP.StringUtils.SameText(lDefaultPcb, "PCADPCB") && DXP.StringUtils.SameText(documentKind, "DefaultPcb"))
            {
                docKind = "PCADPCB";
            }
            else if (DXP.StringUtils.SameText(lDefaultPcb, "PCADPCB") && DXP.StringUtils.SameText(documentKind, "DefaultPcbLib"))
            {
                docKind = "PCADLIB";
            }

            if (!string.IsNullOrEmpty(docKind))
            {
                document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(docKind, true, true);
            }
        }
        else if (DXP.StringUtils.SameText(documentKind, "BOM"))
        {
            string lBomDocKind = string.Empty;
            if (project!.CanAddBOMDocument())
            {
                lBomDocKind = "BOM";
            }

            if (!string.IsNullOrEmpty(lBomDocKind))
            {
                document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(lBomDocKind, true, true);
            }
        }
        else if (DXP.StringUtils.SameText(documentKind, "ReuseBlock"))
        {
            CreateNewReuseBlock();
        }
        else
        {
            document = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(documentKind, true, true);
        }

        if (document is not null)
        {
            if (IsNewDocumentShouldBeAddedToActiveProject(document))
            {
                Core.DelphiServiceConcentrator.Instance.LoadSaveManager().AddDocumentToProject(document, project!.ProjectAdapter());
                // A document added to a reuse block project is saved at once.
                if (project.IsReuseBlock())
                {
                    document.DoFileSave(string.Empty);
                }
                GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentActivating, document));
            }
            GetDocumentFromPath(document.GetFileName());
        }

        WorkspaceUtils.ShowWorkspaceView();
        Core.DelphiServiceConcentrator.Instance.LoadSaveManager().ActivateDocumentDefaultPanel(documentKind);
    }

    /// <summary>
    /// An untitled workspace is exported as "Project Group 1.DsnWrk" into the LastWorkspace folder,
    /// and the preference stores only that bare name; a saved workspace stores its full path
    /// instead.
    /// </summary>
    public void SaveInLastWorkspaceFolder()
    {
        if (!Directory.Exists(LastWorkspaceFolder()))
        {
            Directory.CreateDirectory(LastWorkspaceFolder());
        }

        if (Directory.Exists(LastWorkspaceFolder()))
        {
            var iWorkspacePreferences = Core.IoCProvider.Resolve<IWorkspacePreferences>();
            if (!DXP.RtUtils.IsFullPathToExistingFile(WorkspaceFullPath()))
            {
                Export_ToFile(Path.Combine(LastWorkspaceFolder(), "Project Group 1.DsnWrk"));
                iWorkspacePreferences.SetLastWorkspace("Project Group 1.DsnWrk");
            }
            else
            {
                iWorkspacePreferences.SetLastWorkspace(WorkspaceFullPath());
            }
        }
    }

    /// <summary>
    /// A stored path that exists is imported. The bare default name is imported from the
    /// LastWorkspace folder, and the file name is then set back to the bare name, so the workspace
    /// again counts as unsaved: SetModified will not mark it and SaveInLastWorkspaceFolder exports
    /// it again.
    /// </summary>
    public void LoadFromLastWorkspaceFolder()
    {
        var iWorkspacePreferences = Core.IoCProvider.Resolve<IWorkspacePreferences>();
        if (File.Exists(iWorkspacePreferences.GetLastWorkspace()))
        {
            Import_FromFile(iWorkspacePreferences.GetLastWorkspace(), false);
        }
        else if (DXP.StringUtils.SameText(iWorkspacePreferences.GetLastWorkspace(), "Project Group 1.DsnWrk"))
        {
            string lLastWorkspaceFullPath = Path.Combine(LastWorkspaceFolder(), "Project Group 1.DsnWrk");
            if (File.Exists(lLastWorkspaceFullPath))
            {
                Import_FromFile(lLastWorkspaceFullPath, false);
                ServerDocument().SetFileName("Project Group 1.DsnWrk");
            }
        }
    }

    /// <summary>
    /// Counts logical documents per kind across all projects in a sorted, case-insensitive list
    /// whose objects hold the counts. For example, three SCH and one PCB give "PCB" = 1 and "SCH" =
    /// 3. Only when that confirmation passes does each project open its documents.
    /// </summary>
    public void OpenWorkspaceDocuments()
    {
        void OpenPrjDocs(object item)
        {
            Project? lProject = item as Project;
            if (lProject is null)
            {
                return;
            }

            lProject.OpenProjectDocuments(true);
        }

        TStringList? docs = new TStringList();
        try
        {
            docs.CaseSensitive = false;
            docs.Sorted = true;
            OpenProjectList!.ForEach(item =>
            {
                Project? lProject = item as Project;
                if (lProject is null)
                {
                    return;
                }

                for (int i = 0, iCount = lProject.LogicalDocuments.Count; i < iCount; i++)
                {
                    SourceDocument sourceDocument = lProject.LogicalDocuments[i];
                    var docKind = sourceDocument.DocumentKind();
                    var index = docs!.IndexOf(docKind);
                    if (index < 0)
                    {
                        index = docs.Add(docKind);
                    }

                    docs.Objects[index] = ((int?)docs.Objects[index] ?? 0) + 1;
                }
            });

            if (Core.DelphiServiceConcentrator.Instance.LoadSaveManager().ConfirmOpenDocumentsIfNecessary((IStrings)docs, "Workspace"))
            {
                OpenProjectList.ForEach(OpenPrjDocs);
            }
        }
        finally
        {
            docs = null;
        }
    }
    
    /// <summary>
    /// Sets the shutdown flag read by the document-closing handler, then tells the Workspace panel.
    /// </summary>
    public void ApplicationShutdownStarted()
    {
        fIsInShutdown = true;
        WorkspaceForm().ApplicationShutdownStarted();
    }

    public void ApplicationShutdownCancel()
    {
        fIsInShutdown = false;
        WorkspaceForm().ApplicationShutdownCancel();
    }

    /// <summary>
    /// Lets the user pick a sub-project file for the component. Core components of the
    /// eAspCoreComponent type are skipped. The file filter follows the component type, while the
    /// default extension is always PrjEmb; a confirmed choice is applied by file name.
    /// </summary>
    public void SetSubProjectForComponentStructure(ComponentStructure aCompStructure)
    {
        if (aCompStructure is null)
        {
            return;
        }

        if (aCompStructure.GetType() == TStructureComponentType.eAspCoreComponent)
        {
            return;
        }

        OpenFileDialog openDlg = new OpenFileDialog();
        openDlg.Title = "Select Sub Project...";
        openDlg.CheckFileExists = true;
        openDlg.CheckPathExists = true;
        openDlg.ShowReadOnly = true;
        openDlg.DefaultExt = "PrjEmb";
        openDlg.InitialDirectory = DXP.RtUtils.GetDirectoryName(aCompStructure.GetSubProjectPath());
        if (aCompStructure.GetType() == TStructureComponentType.eFPGAComponent)
        {
            openDlg.Filter = "FPGA Project Files (*.PrjFpg)|*.PrjFpg";
        }
        else if (aCompStructure.GetType() == TStructureComponentType.eHardProcessorComponent)
        {
            openDlg.Filter = "Embedded Project Files (*.PrjEmb)|*.PrjEmb";
        }
        else if (aCompStructure.GetType() == TStructureComponentType.eNexusCoreComponent)
        {
            openDlg.Filter = "Embedded Project Files (*.PrjEmb)|*.PrjEmb";
        }
        else if (aCompStructure.GetType() == TStructureComponentType.eCoreProjectComponent)
        {
            openDlg.Filter = "Core Project Files (*.PrjCor)|*.PrjCor";
        }

        if (openDlg.ShowDialog() == true)
        {
            SetSubProjectForComponentStructureByFileName(aCompStructure, openDlg.FileName);
        }

        openDlg = null!;
    }

    /// <summary>
    /// Opens the chosen project first when it is not already open, then stores the path on the
    /// component.
    /// </summary>
    public void SetSubProjectForComponentStructureByFileName(ComponentStructure aCompStructure, string aFileName)
    {
        if (GetProjectFromPath(aFileName) is null)
        {
            Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(aFileName, true, false, true, string.Empty);
        }

        aCompStructure.SetSubProjectPath(aFileName, string.Empty);
    }

    public void RemoveSubProjectForComponentStructure(ComponentStructure aCompStructure)
    {
        aCompStructure.SetSubProjectPath(string.Empty, string.Empty);
    }

    /// <summary>
    /// Empty names are ignored; setting an existing name replaces its value.
    /// </summary>
    public void SetContextParameter(string aName, string aValue)
    {
        if (!string.IsNullOrEmpty(aName))
        {
            FContextParameters!.Values[aName] = aValue;
        }
    }

    /// <summary>
    /// Removes the first entry with that name, if any; empty names are ignored.
    /// </summary>
    public void DeleteContextParameter(string aName)
    {
        if (string.IsNullOrEmpty(aName))
        {
            return;
        }

        int lIndex = FContextParameters!.IndexOfName(aName);
        if (lIndex >= 0)
        {
            FContextParameters.Delete(lIndex);
        }
    }

    /// <summary>
    /// Compiles every project in list order in smart mode through its adapter when it has one,
    /// otherwise directly, and sends one notification at the end. BuildAllProjects does the same in
    /// compile-all mode.
    /// </summary>
    public void CompileAllProjects()
    {
        fCompileAbortAllProjects = false;

        OpenProjectList!.ForEach((object item) =>
        {
            Project? lProject = item as Project;
            if (lProject is null)
            {
                return;
            }

            if (!fCompileAbortAllProjects)
            {
                var lProjectAdapter = lProject.ProjectAdapter();
                if (lProjectAdapter is not null)
                {
                    lProjectAdapter.DM_MainCompile(TCompileMode.eCompile_Smart, null, false, true);
                }
                else
                {
                    lProject.MainCompile(TCompileMode.eCompile_Smart);
                }
            }
        });

        NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
    }
      
    public void BuildAllProjects()
    {
        fCompileAbortAllProjects = false;

        OpenProjectList!.ForEach((object item) =>
        {
            Project? lProject = item as Project;
            if (lProject is null)
            {
                return;
            }

            if (!fCompileAbortAllProjects)
            {
                var lProjectAdapter = lProject.ProjectAdapter();
                if (lProjectAdapter is not null)
                {
                    lProjectAdapter.DM_MainCompile(TCompileMode.eCompile_All, null, false, true);
                }
                else
                {
                    lProject.MainCompile(TCompileMode.eCompile_All);
                }
            }
        });

        NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
    }

    public void CompileAbortAllProjects()
    {
    }
    
    /// <summary>
    /// Duplicates are ignored, so a handler receives each notification at most once.
    /// </summary>
    public void RegisterNotificationHandler(INotificationHandler handler)
    {
        if (this is null)
        {
            return;
        }

        if (fNotificationHandlers.IndexOf(handler) < 0)
        {
            fNotificationHandlers.Add(handler);
        }
    }

    public void UnregisterNotificationHandler(INotificationHandler handler)
    {
        if (this is null)
        {
            return;
        }

        fNotificationHandlers.Remove(handler);
    }

    /// <summary>
    /// Must be paired with ResumeRenameNotificationHandling; nested pauses need the same number of
    /// resumes.
    /// </summary>
    public void PauseRenameNotificationHandling()
    {
        fIgnoreRenameNotificationLevel++;
    }

    public void ResumeRenameNotificationHandling()
    {
        fIgnoreRenameNotificationLevel--;
    }

    /// <summary>
    /// False when the To-Do form was not created, for example in viewer mode.
    /// </summary>
    public bool IsToDoListVisible()
    {
        if (PanelForms[(int) TPanelKind.ePanel_ToDoList] is null)
        {
            return false;
        }

        return PanelForms[(int) TPanelKind.ePanel_ToDoList]!.IsVisible();
    }

    public delegate void TProjectActionProc(Project aProject);

    private void HandlePortalLoggedIn()
    {
        HandlePortalStatusChanged(new TProjectActionProc((Project aProject) =>
        {
            aProject.HandlePortalLoggedIn();
        }));
    }

    private void HandlePortalLoggedOut()
    {
        HandlePortalStatusChanged(new TProjectActionProc((Project aProject) =>
        {
            aProject.HandlePortalLoggedOut();
        }));
    }

    /// <summary>
    /// Applies the action to every open project under an hourglass cursor. A failure in one project
    /// is collected and does not stop the others. One notification is sent in finally, and all
    /// collected errors are shown together in one message, each on its own line.
    /// </summary>
    private void HandlePortalStatusChanged(TProjectActionProc aAction)
    {
        // Joins messages with a newline, adding none before the first.
        string AddMessage(string aBase, string aMessage)
        {
            string result = aBase;
            if (!string.IsNullOrEmpty(result))
            {
                result += Environment.NewLine;
            }

            return result + aMessage;
        }

        void ShowErrorMessage(string aMessage)
        {
            DXP.Utils.ShowError(AddMessage("Handling portal status change error:", aMessage));
        }

        string errorMessage = string.Empty;
        try
        {
            DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
            try
            {
                try
                {
                    for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
                    {
                        Project project = (Project) OpenProjectList[i]!;
                        try
                        {
                            aAction(project);
                        }
                        catch (Exception ex)
                        {
                            errorMessage = AddMessage(errorMessage, "Process project " + project.ProjectName + " error: " + ex.Message);
                        }
                    }
                }
                finally
                {
                    NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
                }
            }
            finally
            {
                DXP.Utils.EndHourGlass();
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                ShowErrorMessage(errorMessage);
            }
        }
        catch (Exception ex)
        {
            errorMessage = AddMessage(errorMessage, ex.Message);
            ShowErrorMessage(errorMessage);
        }
    }

    /// <summary>
    /// The workspace file refreshes the workspace name, a project file refreshes that project, and
    /// a document refreshes that document; paths matching none of these send nothing.
    /// </summary>
    private void RefreshItem(string aPath)
    {
        if (DXP.StringUtils.SameText(aPath, WorkspaceFullPath()))
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.WorkspaceFileName, this);
            return;
        }

        Project? project = GetProjectFromPath(aPath);
        if (project is not null)
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated, project);
            return;
        }

        SourceDocument? document = GetDocumentFromPath(aPath);
        if (document is not null)
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.DocumentUpdated, document);
        }
    }

    /// <summary>
    /// When either name is a project file, the workspace is marked modified and refreshed; when
    /// either is a workspace file, it is refreshed only. Otherwise every project updates its links
    /// from old to new.
    /// </summary>
    public void UpdateProjectLinksForDocumentNameChange(string oldName, string newName)
    {
        bool hasProjectOrWorkspaceFile = BasicUtils.PathIsProjectFile(oldName) || BasicUtils.PathIsProjectFile(newName);
        bool hasWorkspaceFile = BasicUtils.PathIsWorkspaceFile(oldName) || BasicUtils.PathIsWorkspaceFile(newName);

        if (hasProjectOrWorkspaceFile || hasWorkspaceFile)
        {
            if (hasProjectOrWorkspaceFile)
            {
                SetModified();
            }

            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
        }
        else
        {
            for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
            {
                Project project = (Project) OpenProjectList[i]!;
                project.UpdateProjectLinksForDocumentNameChange(oldName, newName);
            }
        }
    }

    /// <summary>
    /// Project and workspace files just refresh the workspace; other files let every project update
    /// its links.
    /// </summary>
    public void UpdateProjectLinksForDocumentDisplayNameChange(string aFullPath)
    {
        if (BasicUtils.PathIsProjectFile(aFullPath) || BasicUtils.PathIsWorkspaceFile(aFullPath))
        {
            NotifyWorkspace((int)RT_Workspace.TWorkspaceNotification.ProjectUpdated);
        }
        else
        {
            for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
            {
                Project project = (Project) OpenProjectList[i]!;
                project.UpdateProjectLinksForDocumentDisplayNameChange(aFullPath);
            }
        }
    }

    /// <summary>
    /// Changes to project or workspace files are ignored; other files let every project update its
    /// links.
    /// </summary>
    public void UpdateProjectLinksForDocumentPropertiesChange(string aFullPath)
    {
        if (BasicUtils.PathIsProjectFile(aFullPath) || BasicUtils.PathIsWorkspaceFile(aFullPath))
        {
            return;
        }

        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project project = (Project) OpenProjectList[i]!;
            project.UpdateProjectLinksForDocumentPropertiesChange(aFullPath);
        }
    }

    /// <summary>
    /// Adds "ActiveBOM.VirtualBOM" in the project folder as a logical document when the preview
    /// feature is on. The project must not be a reuse block, must not have had it removed, and must
    /// hold no BOM or VirtualBOM yet; its flattened design must have at least one component.
    /// </summary>
    private void AddVirtualBomDocumentIfNeeded(Project project)
    {
        if (project is null || !EDP.GlobalVars.ProductFeatures.GetBOMFeatures().ActiveBOMDesignPreview() || project.IsVirtualBomDocumentRemoved || project.IsReuseBlock())
        {
            return;
        }

        if ((project.LogicalDocumentKinds().IndexOf("BOM") >= 0) || (project.LogicalDocumentKinds().IndexOf("VirtualBOM") >= 0))
        {
            return;
        }

        bool addVirtualBomDoc = false;
        var pa = project.ProjectAdapter();
        if (pa is not null)
        {
            var flatDoc = pa.DM_DocumentFlattened();
            if (flatDoc is not null)
            {
                addVirtualBomDoc = flatDoc.DM_ComponentCount() > 0;
            }
        }

        if (addVirtualBomDoc)
        {
            project.AddAsLogicalDocument(project.FullPathProjectFolder() + "ActiveBOM.VirtualBOM");
        }
    }

    /// <summary>
    /// Removes only the first logical document whose kind is exactly "VirtualBOM".
    /// </summary>
    private void RemoveVirtualBomDocument(Project project)
    {
        if (project is null)
        {
            return;
        }

        for (int i = 0, iCount = project.LogicalDocuments.Count; i < iCount; i++)
        {
            var doc = project.LogicalDocuments[i];

            if (String.Equals(doc.DocumentKind(), "VirtualBOM"))
            {
                project.LogicalDocuments.RemoveDocument(project.LogicalDocuments[i]);
                return;
            }
        }
    }

    /// <summary>
    /// Removes recent entries by the folder of the given path, then refreshes the New Documents
    /// recent list.
    /// </summary>
    public void RemoveSamePathFromRecentDocument(string documentPath)
    {
        string lFirstNameOnly = DXP.RtUtils.GetDirectoryName(documentPath);

        Core.DelphiServiceConcentrator.Instance.LoadSaveManager().RemoveRecentDocumentPath(lFirstNameOnly);
        (PanelForms[(int) TPanelKind.ePanel_NewDocuments] as IWSM_NewDocumentForm)?.FillRecent();
    }

    /// <summary>
    /// Resolves the project from the notification path, as the project file itself or through a
    /// document inside it, and returns false when neither is open. On success it fills the object
    /// and action set and, for group notifications, appends every group object to aObjectsList.
    /// </summary>
    private bool ReadNotification(INavigationNotification aNotification, ref Project? aProject,
        ref IDMObject? aDMObject, ref TNavigationActionSet anActionSet, IInterfaceListAdapter? aObjectsList)
    {
        string lDocumentPath = aNotification.GetDocumentFullPath()!;
        SourceDocument? lSourceDocument = GetDocumentFromPath(lDocumentPath);
        aProject = GetProjectFromPath(aNotification.GetDocumentFullPath()!);
        if (aProject is null && (lSourceDocument is not null))
        {
            aProject = (Project?)lSourceDocument.Project;
        }

        if (aProject is null)
        {
            return false;
        }

        aDMObject = aNotification.GetDMObject();
        anActionSet = aNotification.GetNavigationActionSet();

        if (aObjectsList is not null)
        {
            IGroupNavigationNotification? lCrossProbeNotification = aNotification as IGroupNavigationNotification;
            if (lCrossProbeNotification is not null)
            {
                for (int i = 0, iCount = lCrossProbeNotification.GetState_ObjectsCount(); i < iCount; i++)
                {
                    IDMObject dmObject = lCrossProbeNotification.GetState_ObjectAt(i)!;
                    aObjectsList.Add(dmObject);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Opens the host documents with focus and runs the navigation actions for the project's list
    /// index. An object that is no longer valid for navigation shows a message asking to recompile
    /// the project, and the result is false.
    /// </summary>
    public bool NavigateToObject(Project aProject, IDMObject aDMObject, TNavigationActionSet anActionSet)
    {
        int lIndex = OpenProjectList!.IndexOf(aProject);
        if (lIndex < 0)
        {
            return false;
        }

        bool result = false;
        if (aDMObject.DM_ValidForNavigation())
        {
            result = true;

            BasicUtils.ObjectSupports<IProject>(aProject, out var project);
            if (project is not null)
            {
                IInterfaceListAdapter objectList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
                objectList.Add(aDMObject);
                NavigationUtils.Navigation_OpenHostDocuments(project, objectList, TDocumentOpenMode.eDOM_FocusOpen);
                objectList = null!;
            }

            PerformNavigationForObject(aDMObject, anActionSet, lIndex);
        }
        else
        {
            result = false;
            BasicUtils.ObjectSupports<IProject>(aProject, out var lDDMProjectAdapter);
            DXP.Utils.ShowInfo(aDMObject.DM_LongDescriptorString() + " can not be navigated due to closure of " + aDMObject.DM_OwnerDocumentName() + ".\r" +
                lDDMProjectAdapter.DM_LongDescriptorString() + " should be recompiled before proceeding");
        }

        return result;
    }

    /// <summary>
    /// Opens the focused object's documents and runs its actions, then opens and highlights all
    /// valid group objects. lRequestCount counts the focused object plus each valid group object,
    /// so any shortfall from the group count plus one shows the recompile message.
    /// </summary>
    public bool NavigateToGroup(Project aProject, IDMObject aFocusedObject, TNavigationActionSet anActionSet,
        IInterfaceListAdapter aObjectList)
    {
        int lIndex = OpenProjectList!.IndexOf(aProject);
        if (lIndex < 0)
        {
            return false;
        }

        if (!BasicUtils.ObjectSupports<IProject>(aProject, out var lDDMProject))
        {
            return false;
        }

        IInterfaceListAdapter lOpenObjects = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
        int lRequestCount = 0;

        if (aFocusedObject.DM_ValidForNavigation())
        {
            lRequestCount++;

            lOpenObjects.Add(aFocusedObject);
            NavigationUtils.Navigation_OpenHostDocuments(lDDMProject, lOpenObjects,
                TDocumentOpenMode.eDOM_OpenAll);
            PerformNavigationForObject(aFocusedObject, anActionSet, lIndex);
        }

        lOpenObjects.Clear();
        for (int i = 0, iCount = aObjectList.GetCount(); i < iCount; i++)
        {
            IDMObject dmObject = (IDMObject) aObjectList.Get(i)!;
            if (dmObject.DM_ValidForNavigation())
            {
                lRequestCount += 1;
                lOpenObjects.Add(dmObject);
            }
        }

        if (lOpenObjects.GetCount() > 0)
        {
            NavigationUtils.Navigation_OpenHostDocuments(lDDMProject, lOpenObjects,
                TDocumentOpenMode.eDOM_OpenAll);
            aProject.NavigationHighlighter().HighlightGroup(lOpenObjects);
        }
        else
        {
            lOpenObjects = null!;
        }

        if (lRequestCount != (aObjectList.GetCount() + 1))
        {
            DXP.Utils.ShowInfo("Some Objects can not be navigated due to closure of documents.\r" +
                lDDMProject.DM_LongDescriptorString() + " should be recompiled before proceeding");
            return false;
        }
        return false;
    }
    
    /// <summary>
    /// Looks in the folder aPath for files with the default extension of each project kind except
    /// free documents, kinds taken in enum order. The first kind with any file supplies files[0]. A
    /// path that is not an existing folder finds nothing.
    /// </summary>
    private bool SearchProjectFile(string? aPath, out string aTempProjectFileName)
    {
        bool result = false;
        aTempProjectFileName = string.Empty;
        if (GlobalVars.Client is null)
        {
            return result;
        }

        var projectTypes = BasicDeclarations.AllProjectSet;
        projectTypes.Remove(TWorkspaceObjectId.eIdProjectFreeDocuments);

        var projectValues = Enum.GetValues(typeof(TWorkspaceObjectId));
        foreach (TWorkspaceObjectId projectKind in projectValues)
        {
            if (projectTypes.Contains(projectKind))
            {
                var documentKind = BasicUtils.GetDocumentKindFromObjectId(projectKind);
                var extension = GlobalVars.Client.GetDefaultExtensionForDocumentKind(documentKind);
                var files = Directory.Exists(aPath) ? Directory.GetFiles(aPath!, "*." + extension) : Array.Empty<string>();
                result = files.Length > 0;
                if (result)
                {
                    aTempProjectFileName = files[0];
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Uses the document's project when the path is a document, or the project itself when it is a
    /// project file, and asks the load-save manager to rename or revert it to the reverted path.
    /// </summary>
    private static bool ProcessDocumentForRenameReverted(string documentPath, string revertedDocumentPath)
    {
        SourceDocument? lDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(documentPath);
        Project? lProject = BasicUtils.TheWorkspace.GetProjectFromPath(documentPath);

        if (lDocument is null && (lProject is null))
        {
            return false;
        }

        if (lDocument is not null)
        {
            lProject = (Project?)lDocument.Project;
        }

        return Core.DelphiServiceConcentrator.Instance.LoadSaveManager().RenameOrRevertSingleEntity(
            lProject!.ProjectAdapter()!, documentPath, revertedDocumentPath, false, true, true);
    }

    /// <summary>
    /// Returns the first open project whose ManagedProjectGUID matches case-insensitively, never
    /// the free-documents project.
    /// </summary>
    private bool SearchManagedProject(string aProjectUniqueID, out Project? aProjectNavigation)
    {
        aProjectNavigation = null;
        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            aProjectNavigation = (Project?)OpenProjectList[i];
            if (DXP.StringUtils.SameText(aProjectNavigation!.ManagedProjectGUID, aProjectUniqueID)
                && (aProjectNavigation.ObjectKind != TWorkspaceObjectId.eIdProjectFreeDocuments))
            {
                break;
            }

            aProjectNavigation = null;
        }

        return aProjectNavigation is not null;
    }

    /// <summary>
    /// Reloading here is forced when the client lacks the newer detection interface, reloads need
    /// no confirmation, new file monitoring is off, the reload option has changed, or the new file
    /// monitor is not active.
    /// </summary>
    private static bool ForceDocumentsReload()
    {
        IClientAPI_OutsideChangesDetection2? lOutsideChangesDetection2 = GlobalVars.Client.GetClientAPI() as IClientAPI_OutsideChangesDetection2;
        if (lOutsideChangesDetection2 is null)
        {
            return true;
        }

        return (GlobalVars.ClientAPI.GetReloadDocumentsModifiedOutside() == TConfirmationOption.cfnNoConfirmation)
            || (!DXP.RtUtils.UseNewFileMonitoring())
            || (GlobalVars.ClientAPI.GetReloadDocumentsModifiedOutsideChanged())
            || (!lOutsideChangesDetection2.IsNewFileMonitorActive());
    }

    /// <summary>
    /// Only documents open in the client are handled. Those that support it are reloaded in place;
    /// others get a posted close that ignores modifications and then a posted open by file name.
    /// </summary>
    private void ReloadDocuments(IVCSNotification aVCSNotification)
    {
        TStringList lFileNames = GetPreparedFileNamesList(aVCSNotification);
        try
        {
            for (int i = 0, iCount = lFileNames.Count; i < iCount; i++)
            {
                var lFilename = lFileNames[i]!;
                IServerDocument? lServerDocument = GlobalVars.Client.GetDocumentByPath(lFilename);
                if (lServerDocument is null)
                {
                    continue;
                }

                if (lServerDocument.SupportsReload())
                {
                    lServerDocument.DoFileLoad();
                }
                else
                {
                    lServerDocument = null;
                    string parameters = $"ObjectKind=DocumentList|Document1={lFilename}|IgnoreModifications=True";
                    DXP.Utils.MessageRouterPostCommandToModule("WorkspaceManager:CloseObject", ref parameters, null);

                    parameters = "ObjectKind=FileName|FileName=" + lFilename;
                    DXP.Utils.MessageRouterPostCommandToModule("WorkspaceManager:OpenObject", ref parameters, null);
                }
            }
        }
        finally
        {
            lFileNames = null!;
        }
    }

    /// <summary>
    /// Control panels and CmpLib documents stay out of the active project.
    /// </summary>
    private bool IsNewDocumentShouldBeAddedToActiveProject(IServerDocument aServerDocument)
    {
        if (DocumentIsControlPanel(aServerDocument.GetFileName()))
        {
            return false;
        }

        if (DXP.StringUtils.SameText(aServerDocument.GetKind(), "CmpLib"))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fixed "LastWorkspace" folder under the application data special folder.
    /// </summary>
    private static string LastWorkspaceFolder()
    {
        return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "LastWorkspace");
    }

    /// <summary>
    /// Navigate sends the object to the Navigator and Highlight highlights it in the project at
    /// aProjectIndex. Outside viewer mode, any of Highlight, Navigate or Browse also updates the
    /// Properties panel.
    /// </summary>
    public void PerformNavigationForObject(IDMObject aDMObject, TNavigationActionSet anActionSet, int aProjectIndex)
    {
        if (anActionSet.ContainsValue(TNavigationAction.eNA_Navigate))
        {
            PanelForms[(int) TPanelKind.ePanel_Navigation]?.HandleNotification_ObjectNavigated(aProjectIndex, aDMObject);
        }

        Project lProject = (Project) OpenProjectList![aProjectIndex]!;
        if ((lProject is not null) && anActionSet.ContainsValue(TNavigationAction.eNA_Highlight))
        {
            lProject.NavigationHighlighter().HighlightObject(aDMObject);
        }

        if (!DXP.Utils.IsMelnotroViewer() &&
            (PanelForms[(int) TPanelKind.ePanel_InternalProperties] is not null) &&
            (anActionSet.ContainsValue(TNavigationAction.eNA_Highlight) ||
             anActionSet.ContainsValue(TNavigationAction.eNA_Navigate) ||
             anActionSet.ContainsValue(TNavigationAction.eNA_Browse)))
        {
            PanelForms[(int) TPanelKind.ePanel_InternalProperties]!.HandleNotification_ObjectNavigated(aProjectIndex, aDMObject);
        }
    }

    /// <summary>
    /// Splits the notification's file names into lines and trims single and double quotes from both
    /// ends of each, so "'C:\a.SchDoc'" becomes C:\a.SchDoc.
    /// </summary>
    private static TStringList GetPreparedFileNamesList(IVCSNotification aVCSNotification)
    {
        TStringList lFileNames = new TStringList();
        if (aVCSNotification is not null)
        {
            lFileNames.Text = aVCSNotification.GetFileNames() ?? "";
        }

        for (int i = 0, iCount = lFileNames.Count; i < iCount; i++)
        {
            lFileNames[i] = lFileNames[i]!.Trim('\'', '"');
        }

        return lFileNames;
    }

    /// <summary>
    /// Returns the first open project that reports owning the project at this path; an empty path
    /// returns null.
    /// </summary>
    public Project? GetParentProject(string aProjectPath)
    {
        if (string.IsNullOrEmpty(aProjectPath))
        {
            return null;
        }

        for (int i = 0, iCount = OpenProjectList!.Count; i < iCount; i++)
        {
            Project lProject = (Project) OpenProjectList[i]!;
            if ((lProject is not null) && lProject.OwnsProject(aProjectPath))
            {
                return lProject;
            }
        }

        return null;
    }
}
