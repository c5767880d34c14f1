using TeldeZa.Helpers;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utils;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.Models.VCS;
using CollaborativeEditing.Resources;
using DXP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PCB;
using PCBInterfaces;
using rt_basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using Rt_EDMS;
using RT_PCB;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.StateManagement;
using System.Text;
using GlobalVars = DXP.GlobalVars;

namespace CollaborativeEditing.Helpers;

/// <summary>
/// Helper around DXP.Workspace, DXP.EDMS, VCS.
/// 
/// NOTE!!! Do not place any interaction logic in this file.
/// </summary>
public static class WorkspaceHelper
{
    /// <summary>
    /// IsFreeDocumentProject compares a project's DM_ProjectFileName against this name, so any
    /// project whose file name matches counts as the free documents project.
    /// </summary>
    public const string FreeDocumentsProject = "Free Documents";
    /// <summary>
    /// Portal global-service key for the identity service URL. GetIDSServiceUrl falls back to it
    /// for offline projects, and GetGlobalIDsServiceUrl always uses it.
    /// </summary>
    private const string IDSServiceUrlPrtName = "IdentityServiceURL";
    /// <summary>
    /// Service name passed to the share manager to find the identity service on the server that
    /// owns a project shared with the current user.
    /// </summary>
    private const string IDSServiceName = "IDS";

    /// <summary>
    /// Unlike the direct Edms.GetDxpServerManager() calls elsewhere in this class, this property
    /// throws when no server manager exists instead of yielding null.
    /// </summary>
    private static IEDMS_DXPServerManager EDMS_DXPServerManager
    {
        get
        {
            var manager = Edms.GetDxpServerManager();
            return manager ?? throw new System.Exception("IEDMS_DXPServerManager is not available");
        }
    }

    /// <summary>
    /// True only when the client, its portal and LoggedIn() all answer; any missing link in the
    /// chain gives false rather than an exception.
    /// </summary>
    public static bool IsLoggedIn => GlobalVars.Client?.GetDXPPortal()?.LoggedIn() == true;
    public static bool IsConnectedToServer => Edms.GetDxpServerManager()?.IsConnected() == true;
    /// <summary>
    /// A missing server manager or in-use manager reads as disabled.
    /// </summary>
    public static bool IsConflictPreventionDialogEnabled()
    {
        return Edms.GetDxpServerManager()?.GetInUseManager()?.GetIsConflictPreventionChecksEnabled() == true;
    }
    /// <summary>
    /// Does nothing when the server manager or its in-use manager is absent, so the setting change
    /// is silently dropped in that case.
    /// </summary>
    public static void EnableConflictPreventionDialog(bool enable)
    {
        Edms.GetDxpServerManager()?.GetInUseManager()?.SetIsConflictPreventionChecksEnabled(enable);
    }

    public static void ShowSignInDialog()
    {
        // Sign-in is requested as a text command through the client's process launcher, with the
        // empty buffer and its zero length as the parameter block; if the client is not an
        // IProcessLauncher, nothing is sent.
        StringBuilder buffer = new StringBuilder();
        (GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(new StringBuilder("EDMSInterface:Signin"), buffer, buffer.Length, null);
    }

    public static void ShowSignUpDialog()
    {
        // The sign-up URL comes from the portal's global service table by key, and a null or empty
        // value opens nothing.
        string signUpUrl = GlobalVars.Client?.GetDXPPortal().GetPRT_GlobalServiceUrl("A365SignUp");
        if (!string.IsNullOrEmpty(signUpUrl))
        {
            ProcessHelper.SafeStartProcess(new ProcessStartInfo()
            {
                UseShellExecute = true,
                FileName = signUpUrl
            });
        }
    }

    public static void OpenA365LearnMorePage()
    {
        // UseShellExecute hands the fixed URL to the system's default handler; SafeStartProcess
        // wraps the start.
        ProcessHelper.SafeStartProcess(new ProcessStartInfo()
        {
            UseShellExecute = true,
            FileName = "https://www.melnotro.com/documentation/melnotro-designer/collaborative-pcb-editing"
        });
    }

    public static void OpenA365MigrateToGitPage()
    {
        ProcessHelper.SafeStartProcess(new ProcessStartInfo()
        {
            UseShellExecute = true,
            FileName = "https://www.melnotro.com/documentation/melnotro-designer/using-version-control?version=21#!add-to-git-version-control"
        });
    }

    public static void OpenLeaveFeedbackPage()
    {
        // The URL is read from the product info section "URLs" under key "LeaveFeedback"; if that
        // entry is missing, no page opens.
        if (GlobalVars.Client.ProductInfo().TryGetValue("URLs", "LeaveFeedback", out string url))
        {
            ProcessHelper.SafeStartProcess(new ProcessStartInfo()
            {
                UseShellExecute = true,
                FileName = url
            });
        }
    }

    public static void ShowCreateWorkspaceDialog()
    {
        // Workspace creation is delegated entirely to the AFS manager.
        EDP.Utils.GetAFSManager().AddNewWorkspace();
    }

    public static void LoginWithUI()
    {
        // Uses the same launcher route as ShowSignInDialog, differing only in the command text.
        StringBuilder buffer = new StringBuilder();
        (GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(new StringBuilder("EDMSInterface:LoginWithUI"), buffer, buffer.Length, null);
    }

    public static void LoginOnPremServer(IWorkspaceConnectionInfo connection)
    {
        StringBuilder buffer = new StringBuilder();
        // Parameters travel as Name=Value pairs joined by "|". For example, id "abc" and name
        // "Main" produce "VaultGUID=abc|VaultHRID=Main".
        buffer.Append($"VaultGUID={connection.Id}|");
        buffer.Append($"VaultHRID={connection.Name}");

        (GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(new StringBuilder("EDMSInterface:LoginOnPremServer"), buffer, buffer.Length, null);
    }

    public static bool IsCurrentConnectionWorkspace()
    {
        return Edms.IsConnectedToWorkspace();
    }

    public static string GetWorkspaceHRID(string vaultGuid)
    {
        // Null when the vault manager is missing or no installed vault has this GUID.
        return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid)?.GetHRID();
    }

    public static string GetFocusedProjectVaultHRID()
    {
        // Looks up the HRID of the vault that the focused project belongs to, through
        // GetWorkspaceHRID.
        return GetWorkspaceHRID(GlobalVars.DXPWorkSpace.DM_FocusedProject()?.DM_VaultGUID());
    }

    public static bool GetIsWorkspace(string vaultGuid)
    {
        // The answer is false when the AFS manager is unavailable.
        var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
        return EDP.Utils.GetAFSManager()?.IsWorkspace(vault) ?? false;
    }

    public static string GetConnectedWorkspaceGuid()
    {
        // When not connected, returns the empty GUID string "00000000-0000-0000-0000-000000000000"
        // instead of null, so callers can compare strings directly.
        return Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID() ?? Guid.Empty.ToString();
    }

    public static bool IsWorkspacesLoaded()
    {
        return EDP.Utils.GetAFSManager()?.GetIsWorkspacesLoaded() ?? false;
    }

    public static IEnumerable<IEDMS_Vault> GetAfsServers()
    {
        // Falls back to an empty sequence when the AFS manager or its server list is missing.
        return EDP.Utils.GetAFSManager()?.GetOnPremServers()?.GetEnumerable<IEDMS_Vault>() ?? Enumerable.Empty<IEDMS_Vault>();
    }

    internal static IEnumerable<IEDMS_UserWorkspaceInfo> GetCloudWorkspaces()
    {
        return EDP.Utils.GetAFSManager()?.GetWorkspaces()?.GetEnumerable<IEDMS_UserWorkspaceInfo>() ?? Enumerable.Empty<IEDMS_UserWorkspaceInfo>();
    }

    public static void ShowMakeAvailableOnlineDialog(WorkspaceConnectionType connectionType)
    {
        // An Afs connection type asks to make the item available online; every other connection
        // type asks to convert it to a managed object.
        StringBuilder buffer = new StringBuilder();
        (GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(
            connectionType == WorkspaceConnectionType.Afs ? new StringBuilder("WorkspaceManager:MakeAvailableOnline") : new StringBuilder("WorkspaceManager:ConvertToManagedObject"),
            buffer, 
            buffer.Length,
            null);
    }

    public static IServerDocument GetCurrentDocument()
    {
        // Null when the client has no current view.
        return GlobalVars.Client.GetCurrentView()?.GetOwnerDocument();
    }

    public static IVcsManager GetVcsManager()
    {
        IVcsManager vcsManager 
            = null;

        if (GlobalVars.Client != null)
        {
            // Version control is looked up as a server module by name and returned only if it
            // implements IVcsManager; otherwise the result is null.
            var serverModule = GlobalVars.Client.GetServerModuleByName("VersionControl");
            if (serverModule != null)
            {
                vcsManager = serverModule as IVcsManager;
            }
        }

        return vcsManager;
    }

    public static ILastRevisionsInfo GetDocumentLastRevision(string filePath)
    {
        // The revision is read from the project's VCS object used as an ILastRevisionsCache keyed
        // by file path. The result is null when the file belongs to no project or the VCS object
        // is not such a cache.
        IProject project = GetProjectByFilePath(filePath);
        if (project == null)
        {
            return null;
        }

        return (project.DM_GetVCSProject() as ILastRevisionsCache)?.Find(filePath);
    }

    public static bool IsFreeDocumentProject(IProject project)
    {
        // A null project is treated as the free documents project, so callers with no owning
        // project take the free documents branch.
        if (project == null)
        {
            return true;
        }

        return project.DM_ProjectFileName() == FreeDocumentsProject;
    }

    public static string GetFreeDocumentsProjectId()
    {
        // Returns the empty GUID string when the workspace or its free documents project is
        // unavailable.
        return GlobalVars.DXPWorkSpace?.DM_FreeDocumentsProject()?.DM_ManagedProjectGUID() ?? Guid.Empty.ToString();
    }

    public static IProject GetFocusedProject()
    {
        return GlobalVars.DXPWorkSpace?.DM_FocusedProject() as IProject;
    }

    public static IProject GetProjectByPath(string projectPath)
    {
        return GlobalVars.DXPWorkSpace?.DM_GetProjectFromPath(projectPath) as IProject;
    }

    public static IProject GetProjectByFilePath(string filePath)
    {
        // Resolves the path as a document first and then takes its owning project, so the path
        // must name a document, not a project file.
        return GlobalVars.DXPWorkSpace?.DM_GetDocumentFromPath(filePath)?.DM_Project() as IProject;
    }

    public static IVcsProject GetVcsProjectByFilePath(string filePath)
    {
        IProject project = GetProjectByFilePath(filePath);
        if (project == null)
        {
            return null;
        }

        return project.DM_GetVCSProject() as IVcsProject;
    }

    public static IServerDocument GetDocumentByPath(string documentPath)
    {
        // Prefers the server document that is already loaded. When the workspace knows the
        // document but has no server document for it, the client opens it by kind and path, so
        // this call can open a document.
        IDocument document = GetIDocumentByPath(documentPath);
        if (document == null)
        {
            return null;
        }

        var serverDocument = document.DM_ServerDocument();
        return serverDocument ?? GlobalVars.Client.OpenDocument(document.DM_DocumentKind(), documentPath);
    }

    /// <summary>
    /// The kind comparison ignores case, and a null document gives false because
    /// string.Equals(null, "PCB", ...) is false; the three overloads below behave the same way.
    /// </summary>
    public static bool IsPcbDocument(this IServerDocument document)
    {
        return string.Equals(document?.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsPcbDocument(this IDocument document)
    {
        return string.Equals(document?.DM_DocumentKind(), "PCB", StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsPcbProjectDocument(this IServerDocument document)
    {
        return string.Equals(document?.GetKind(), "PCBPROJECT", StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsPcbProjectDocument(this IDocument document)
    {
        return string.Equals(document?.DM_DocumentKind(), "PCBPROJECT", StringComparison.OrdinalIgnoreCase);
    }

    public static void SaveToServer(string boardPath)
    {
        // The board path is passed as DocumentFullPath, and the save runs as the host command
        // WorkspaceManager:SaveManagedObject.
        ParameterList param = new ParameterList();
        param.AddParameter("DocumentFullPath", boardPath);
        param.AddParameter("SaveToServer", true, true);

        Utils.RunCommand("WorkspaceManager:SaveManagedObject", param.ToString());
    }

    public static void UpdateFromServer(string projectPath)
    {
        // Uses the generic VersionControl:VersionControl command with ObjectKind Project.
        // RevertLocal and the two resolve methods reuse the same command with ObjectKind Document
        // and a different Action.
        ParameterList param = new ParameterList();
        param.AddParameter("ObjectKind", "Project");
        param.AddParameter("DocumentPath", projectPath);
        param.AddParameter("Action", "UpdateProject");

        Utils.RunCommand("VersionControl:VersionControl", param.ToString());
    }

    public static void RevertLocal(string filePath)
    {
        ParameterList param = new ParameterList();
        param.AddParameter("ObjectKind", "Document");
        param.AddParameter("DocumentPath", filePath);
        param.AddParameter("Action", "Revert");
        Utils.RunCommand("VersionControl:VersionControl", param.ToString());
    }

    public static void ResolveUsingMine(string filePath)
    {
        ParameterList param = new ParameterList();
        param.AddParameter("ObjectKind", "Document");
        param.AddParameter("DocumentPath", filePath);
        param.AddParameter("Action", "ResolveUsingMine");
        Utils.RunCommand("VersionControl:VersionControl", param.ToString());
    }

    /// <summary>
    /// The Action value alone decides which side of the conflict wins; the rest matches
    /// ResolveUsingMine.
    /// </summary>
    public static void ResolveUsingTheir(string filePath)
    {
        ParameterList param = new ParameterList();
        param.AddParameter("ObjectKind", "Document");
        param.AddParameter("DocumentPath", filePath);
        param.AddParameter("Action", "ResolveUsingTheir");
        Utils.RunCommand("VersionControl:VersionControl", param.ToString());
    }

    public static bool CanUndo()
    {
        // Queries the state of PCB:Undo for the current view through the message router without
        // running it. The ref locals receive the full command state, but only enabled is returned.
        ParameterList parameterList = new ParameterList();
        IServerDocumentView currentView = GlobalVars.Client.GetCurrentView();

        bool enabled = false;
        bool checkedItem = false;
        bool visible = false;
        string caption = string.Empty;
        string imageIndex = string.Empty;

        Utils.MessageRouterGetCommandState("PCB:Undo", parameterList.ToString(), currentView, ref enabled, ref checkedItem, ref visible, ref caption, ref imageIndex);
        return enabled;
    }

    public static void Undo()
    {
        ParameterList parameterList = new ParameterList();
        // Runs with an empty parameter string; UndoAll and ClearUndo below follow the same pattern
        // with other command names.
        Utils.RunCommand("PCB:Undo", parameterList.ToString());
    }

    public static void UndoAll()
    {
        ParameterList parameterList = new ParameterList();
        Utils.RunCommand("PCB:UndoAll", parameterList.ToString());
    }

    public static void ClearUndo()
    {
        ParameterList parameterList = new ParameterList();
        Utils.RunCommand("PCB:ClearUndo", parameterList.ToString());
    }

    public static void RefreshFile(string filePath)
    {
        // Builds a one-file name set and asks the VCS manager to refresh its status. It uses
        // VCS.GlobalVars.VcsManager rather than GetVcsManager.
        IVcsFileNames fileNames = VCS.GlobalVars.VcsManager.GetVcsFileNamesFactory().CreateFromSingleFileName(filePath);
        VCS.GlobalVars.VcsManager.Refresh(fileNames);
    }

    public static void SaveFile(string filePath)
    {
        // The document is resolved, and possibly opened, before the workspace check, then saved
        // with the "Binary" format argument.
        var document = GetDocumentByPath(filePath);

        if (GlobalVars.Client.GetDXPWorkspace() is not IWorkspace workspace)
        {
            return;
        }

        workspace.DM_SaveSingleDocument(document, "Binary");
    }

    public static void CloseDocument(string documentPath)
    {
        // Only documents the client already holds are closed; an unknown path is a no-op.
        var document = GlobalVars.Client.GetDocumentByPath(documentPath);

        if (document == null)
        {
            return;
        }

        GlobalVars.Client.CloseDocument(document);
    }

    public static HashSet<TVCSStatus> GetVcsStatus(string filename)
    {
        // Each call returns a fresh set, and an empty or null file name returns an empty set
        // without querying VCS.
        HashSet<TVCSStatus> status = new HashSet<TVCSStatus>();

        if (string.IsNullOrEmpty(filename))
        {
            return status;
        }

        TVCSStatusSet documentStatus;
        documentStatus = VCS.GlobalVars.VcsManager.GetDocumentStatus(filename);

        // Copies the status flags into a HashSet so callers can test single flags with Contains.
        foreach (TVCSStatus documentStatu in documentStatus.GetValues())
        {
            status.Add(documentStatu);
        }

        return status;
    }

    public static bool IsMergedLocally(string filePath)
    {
        // "Merged locally" is read as the presence of the vcsModified flag in the file's VCS
        // status.
        return GetVcsStatus(filePath).Contains(TVCSStatus.vcsModified);
    }

    public static bool IsLocalConflict(string filePath)
    {
        // Only an IVcsProject6 exposes local conflicts; any other project, or none, reports no
        // conflict.
        IVcsProject6 vcsProject = GetVcsProjectByFilePath(filePath) as IVcsProject6;
        if (vcsProject == null)
        {
            return false;
        }

        // The file path is matched case-insensitively against the project's conflict list.
        return vcsProject.GetLocalConflicts().ToList().Contains(filePath, StringComparer.OrdinalIgnoreCase);
    }

    public static IVcsConflictData FindLocalConflictByPath(string filePath)
    {
        IVcsProject6 vcsProject = GetVcsProjectByFilePath(filePath) as IVcsProject6;
        if (vcsProject == null)
        {
            return null;
        }

        IVcsConflictDataList conflicts = vcsProject.GetLocalConflictsData();
        // Linear scan over the conflict list; the first entry whose path matches
        // case-insensitively is returned, and null means no match.
        for(int i = 0, count = conflicts.GetCount(); i < count; i++)
        {
            IVcsConflictData conflict = conflicts.Get(i);
            if (string.Equals(filePath, conflict.GetFilePath(), StringComparison.OrdinalIgnoreCase))
            {
                return conflict;
            }
        }

        return null;
    }

    public static IList<string> GetLocalConflictFiles(string projectPath)
    {
        IProject project = GetProjectByPath(projectPath);
        if (project == null)
        {
            // Returns an empty list, never null, when the project is unknown or is not an
            // IVcsProject6.
            return new List<string>();
        }

        return (project.DM_GetVCSProject() as IVcsProject6)?.GetLocalConflicts().ToList() ?? new List<string>();
    }

    public static bool ResolveConflictUsingCurrentFile(string filePath)
    {
        IVcsProject6 vcsProject = GetVcsProjectByFilePath(filePath) as IVcsProject6;
        if (vcsProject == null)
        {
            return false;
        }

        // The resolver object is registered as the project's conflict-resolver callback before
        // ResolveLocalConflicts runs, so the resolve step can consult it.
        VcsConflictResolverUseCurrentFile resolver = new VcsConflictResolverUseCurrentFile();
        vcsProject.SetConflictResolverCallback(resolver);

        IVcsFileNames fileNames = VCS.GlobalVars.VcsManager.GetVcsFileNamesFactory().CreateFromSingleFileName(filePath);
        // A zero result from ResolveLocalConflicts is taken as success.
        int lixt = vcsProject.ResolveLocalConflicts(fileNames);

        return lixt == 0;
    }

    public static bool SetIsMerged(string filePath, string mergedRevision)
    {
        IVcsProject6 vcsProject = GetVcsProjectByFilePath(filePath) as IVcsProject6;
        if (vcsProject == null)
        {
            return false;
        }

        // A file still in local conflict is first resolved with the current file, and the merge is
        // recorded only if that succeeds. Files without a conflict go straight to SetIsMerged.
        if (IsLocalConflict(filePath) && ! ResolveConflictUsingCurrentFile(filePath))
        {
            return false;
        }

        return vcsProject.SetIsMerged(filePath, mergedRevision);
    }

    public static bool ResetToRevision(string projectPath, string revision, bool hardReset)
    {
        IProject project = GetProjectByPath(projectPath);
        if (project == null)
        {
            return false;
        }

        // Only Git-backed projects support a reset; any other provider returns false.
        IGitVcsProject gitVcsProject = project.DM_GetVCSProject() as IGitVcsProject;
        if (gitVcsProject == null)
        {
            return false;
        }

        // hardReset is passed straight through, and a zero result means the reset succeeded.
        int lixt = gitVcsProject.Reset(revision, hardReset);
        return lixt == 0;
    }

    public static bool GetFileNameBeforeRenaming(string projectPath, string currentFileName, bool useRemote, out string oldFileName)
    {
        oldFileName = null;
        IProject project = GetProjectByPath(projectPath);
        if (project == null)
        {
            return false;
        }

        IGitVcsProject gitVcsProject = project.DM_GetVCSProject() as IGitVcsProject;
        if (gitVcsProject == null)
        {
            return false;
        }

        // The revision found is discarded and only the old file name is returned. oldFileName
        // stays null whenever the project or Git project is missing.
        return gitVcsProject.FindLastRenamingRevision(currentFileName, useRemote, out _, out oldFileName);
    }

    public static bool IsPanelAvailable()
    {
        // The panel requires both the internal option and the per-user feature permission; either
        // one missing hides it.
        if (!IsCollaborativeEditingEnabled())
        {
            return false;
        }

        var userInfo = Edms.GetDxpServerManager()?.GetUserInfo();
        // A missing server manager or missing user info yields false.
        return userInfo?.SuffixedFeatureAllowed("Melnotro_AFS_CollaborativeEdit") == true;
    }

    private static bool IsCollaborativeEditingEnabled() 
    {
        IInternalOptions options = GlobalVars.Client.GetInternalOptions();
        // OptionExists is checked first, so ReadBoolean only reads an option that is present.
        return options.OptionExists("PCB.CollaborativeEditing")
            && options.ReadBoolean("PCB.CollaborativeEditing");
    }

    public static IDocument GetIDocumentByPath(string documentPath)
    {
        // Null when the client's workspace is not an IWorkspace.
        return GlobalVars.Client.GetDXPWorkspace() is IWorkspace workspace ? workspace.DM_GetDocumentFromPath(documentPath) : null;
    }

    public static IRevisionInfo GetLatestRevision(IServerDocument document)
    {
        // The document must not be null; both object overloads funnel into the path version.
        return GetLatestRevision(document.GetFileName());
    }
    public static IRevisionInfo GetLatestRevision(IDocument document)
    {
        return GetLatestRevision(document.DM_FullPath());
    }

    public static IRevisionInfo GetLatestRevision(string documentPath)
    {
        var project = GlobalVars.Client.GetDXPWorkspace()?.DM_GetDocumentFromPath(documentPath)?.DM_Project();
        // Always returns a RevisionInfo object, even when the lookup produced null because the
        // document has no project or its VCS object is not IVcsProject4. Callers therefore get a
        // wrapper around null, not null itself.
        return new RevisionInfo((project?.DM_GetVCSProject() as IVcsProject4)?.GetLastRevisionFromRepo(documentPath, true));
    }

    public static void FillMessagePanel(List<string> messages, bool showMessagePanel = true)
    {
        // A null or empty list returns before anything is cleared, so the existing messages stay.
        if (messages == null || !messages.Any())
        {
            return;
        }
        if (GlobalVars.Client.GetDXPWorkspace() is not IWorkspace workspace)
        {
            return;
        }

        // Every message uses the no-report level, which indexes both the level-string table and
        // the image table.
        TErrorLevel errorLevel = TErrorLevel.eErrorLevelNoReport;
        // The file-name column shows the current document's name, and is null when no document is
        // open.
        string fileName = Path.GetFileName(GetCurrentDocument()?.GetFileName());

        IDXPMessagesManager manager = workspace.DM_MessagesManager();
        // BeginUpdate and EndUpdate bracket the batch, and the finally block ensures EndUpdate
        // runs even if AddMessage throws.
        manager.BeginUpdate();
        try
        {
            // Previous messages are cleared first, so each call replaces the panel's contents
            // rather than appending.
            manager.ClearMessages();
            foreach (string msg in messages)
            {
                manager.AddMessage(
                    RT_ClientServerInterface.Consts.cErrorLevelStrings[errorLevel],
                    msg,
                    Resources.Resources.CollaborativeEditing_Title,
                    fileName,
                    null,
                    null,
                    RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[errorLevel],
                    false,
                    null,
                    null);
            }
        }
        finally
        {
            manager.EndUpdate();
        }

        if (showMessagePanel)
        {
            workspace.DM_ShowMessageView();
        }
    }

    public static TProviderType GetProjectProviderType(string filePath)
    {
        // The argument may be a document path or a project path: the document lookup is tried
        // first, then the project lookup, and Unknown is returned when neither resolves.
        IVcsProject vcsProject = (GetProjectByFilePath(filePath) ?? GetProjectByPath(filePath))?.DM_GetVCSProject() as IVcsProject;
        TProviderType projectType = TProviderType.Unknown;

        if (vcsProject != null)
        {
            projectType = vcsProject.ProviderType();
        }

        return projectType;
    }

    public static TProviderType GetProjectProviderType(IProjectInfo projectInfo)
    {
        // Tries ProjectPath first, then BoardPath looked up as a project path.
        IProject project = GetProjectByPath(projectInfo.ProjectPath) 
            ?? GetProjectByPath(projectInfo.BoardPath);

        IVcsProject vcsProject = project?.DM_GetVCSProject() as IVcsProject;
        TProviderType projectType = TProviderType.Unknown;

        if (vcsProject != null)
        {
            projectType = vcsProject.ProviderType();
        }

        return projectType;
    }

    public static void SetPcbZoomLevel(int zoomLevel)
    {
        var workspace = GlobalVars.Client.GetDXPWorkspace() as IWorkspace;
        if (workspace != null)
            workspace.DM_SetNavigationZoomPrecision(zoomLevel);
    }

    public static int GetPcbZoomLevel()
    {
        var workspace = GlobalVars.Client.GetDXPWorkspace() as IWorkspace;
        // Returns 0 when the client's workspace is not an IWorkspace.
        if (workspace != null)
            return workspace.DM_NavigationZoomPrecision();

        return 0;
    }

    public static IEDMS_Vault GetEnterpriseVault()
    {
        return EDMS_DXPServerManager?.GetEnterpriseVault();
    }

    /// <summary>
    /// Gets the organization or user GUID.
    /// </summary>
    /// <example>
    /// <remarks>
    /// Enterprise workspace provides options:
    /// * User guid - when user is logged in to a public enterprise server
    /// * Organization guid - when user is logged in to an enterprise server connected to
    /// Melnotro Vault (or dns)
    /// </remarks>
    /// </example>
    /// <returns>Organization or user GUID.</returns>
    public static string GetLoggedInUserOrganizationID()
    {
        // Null when the portal or its current operator is unavailable.
        return GlobalVars.Portal?.CurrentOperator()?.GetAccountGUID();
    }
    public static string GetPRT_GlobalServiceUrl(string serviceUrlPrtName)
    {
        return GlobalVars.Portal.GetPRT_GlobalServiceUrl(serviceUrlPrtName);
    }
    public static string GetIDSServiceUrl(IProjectInfo projectInfo)
    {
        // Projects shared with the current user resolve the identity service on the owning server,
        // found by ServerGUID through the share manager.
        if (projectInfo.IsSharedWithMe)
        {
            // IDS in thi case is located on the publicly available organization server
            return Edms.GetDxpServerManager().GetShareManager().GetServiceURL(projectInfo.ServerGUID, IDSServiceName);
        }

        // Otherwise the discovery service's URL is used. Only an offline project with no discovery
        // URL falls back to the portal's global service URL, so an online project can get null.
        string idsService = Edms.GetDxpServerManager().GetDiscoveryService()?.IDServiceUrl();
        if (idsService == null && projectInfo.IsOffline)
        {
            return GetPRT_GlobalServiceUrl(IDSServiceUrlPrtName);
        }
        return idsService;
    }
    public static string GetSessionId(IProjectInfo projectInfo)
    {
        // For shared projects the token is derived in steps: session handle, then subject GUID for
        // the project's managed GUID, then a token at fixed access level 1 on the owning server.
        // Null at any missing step.
        if (projectInfo.IsSharedWithMe)
        {
            IEDM_ShareManager shareManager = Edms.GetDxpServerManager().GetShareManager();
            string sessionHandle = GlobalVars.Portal.SessionHandle();
            if (string.IsNullOrEmpty(sessionHandle))
            {
                return null;
            }
            string subjectID = shareManager.GetSubjectGUIDByOriginalGUIDWithError(sessionHandle, projectInfo.ManagedProjectGUID, out string _, out string _);
            if (subjectID == null)
            {
                return null;
            }
            // SBS service in case of shared with me path is located on the publicly available organization server
            return shareManager.GetTokenByAccessLevelWithError(sessionHandle, projectInfo.ServerGUID, subjectID, 1, out string _, out string _);
        }

        // Non-shared projects use the server manager's own session ID, which is null when there is
        // no server manager.
        return Edms.GetDxpServerManager()?.GetSessionID();
    }
    public static string GetGlobalIDsServiceUrl()
    {
        return GlobalVars.Portal.GetPRT_GlobalServiceUrl(IDSServiceUrlPrtName);
    }

    public static string GetGlobalSessionId()
    {
        return GlobalVars.Portal.SessionHandle();
    }

    public static string GetCurrentUserName()
    {
        string firstName = GlobalVars.Portal.FirstName();
        string lastName = GlobalVars.Portal.LastName();
        string email    = GlobalVars.Portal.Email();

        // Example: "Ann" and "Lee" give "Ann.Lee". A first name alone is not used and falls
        // through to the email, and with nothing set the result is "Unknown_User".
        if (!String.IsNullOrEmpty(firstName) && !String.IsNullOrEmpty(lastName))
        {
            return firstName + "." + lastName;
        }

        if (!String.IsNullOrEmpty(lastName))
        {
            return lastName;
        }

        if (!String.IsNullOrEmpty(email))
        {
            return email;
        }

        return "Unknown_User";
    }

    public static void SavePcbBoardInFolder(IPCB_Board pcbBoard, string folder, string prefix)
    {
        if (pcbBoard == null)
        {
            return;
        }
        // CreateDirectory is a no-op for an existing folder. The target name is prefix, dash and
        // board file name, so prefix "mine" with board "C:\x\Board.PcbDoc" saves
        // "mine-Board.PcbDoc" in folder.
        Directory.CreateDirectory(folder);
        string fileName = Path.Combine(folder, prefix + "-" + Path.GetFileName(pcbBoard.GetState_FileName()));  

        (pcbBoard as IPCB_BoardEx).SaveToPCBFile(fileName);
    }

    /// <summary>
    /// Turns one difference into JSON with handle, display text and change-kind name, and adds
    /// ChangedProperties only when at least one simple property differs. Null input gives null, so
    /// a missing side appears as JSON null.
    /// </summary>
    private static JObject GetChangeJsonObject(ICMP_ObjectDifference change)
    {
        if (change == null)
        {
            return null;
        }

        JObject jChange = new JObject
        {
            { "Handle", change.GetHandle() },
            { "DisplayText", change.GetDisplayText() },
            { "Modification", change.GetChangesKind().ToString() }
        };

        JArray changedProperties = new JArray();
        foreach (var simplePropertyDifference in change.EnumerateSimplePropertyDifferences(null))
        {
            JObject jProperty = new JObject
            {
                { "Name", simplePropertyDifference.GetName() },
                { "OldValue", simplePropertyDifference.GetOldValue() },
                { "NewValue", simplePropertyDifference.GetNewValue() }
            };

            changedProperties.Add(jProperty);
        }
        
        if (changedProperties.Count > 0)
        {
            jChange.Add("ChangedProperties", changedProperties);
        }

        return jChange;
    }

    public static void DebugSaveConflicts(ICMP_ConflictingChangeList conflicts, string folder, string fileName)
    {
        // No folder or file is created when the list is null or empty.
        if (conflicts == null || conflicts.GetCount() == 0)
        {
            return;
        }
        Directory.CreateDirectory(folder);

        JArray jConflicts = new JArray();
        for (int i = 0; i < conflicts.GetCount(); i++)
        {
            ICMP_ConflictingChange conflict = conflicts.Get(i);
            
            JObject newEntry = new JObject
            {
                { "Local", GetChangeJsonObject(conflict.GetMine()) },
                { "Remote", GetChangeJsonObject(conflict.GetTheirs()) }
            };

            // The resolved change is compared by reference: null records "Unresolved", the same
            // object as mine records "Local", the same as theirs records "Remote", and anything
            // else is serialized in full.
            var resolvedChange = conflict.GetResolved();
            if (resolvedChange == null)
            {
                newEntry.Add("ResolvedTo", "Unresolved");
            }
            else if (resolvedChange == conflict.GetMine())
            {
                newEntry.Add("ResolvedTo", "Local");
            }
            else if (resolvedChange == conflict.GetTheirs())
            {
                newEntry.Add("ResolvedTo", "Remote");
            }
            else
            {
                newEntry.Add("ResolvedTo", GetChangeJsonObject(resolvedChange));
            }


            jConflicts.Add(newEntry);
        }

        using StreamWriter streamWriter = new StreamWriter(Path.Combine(folder, fileName));
        // The whole array is serialized as indented JSON in one write. The StreamWriter(path)
        // constructor overwrites an existing file, and the using declaration disposes the writer,
        // flushing it, when the method returns.
        var jsonRes = JsonConvert.SerializeObject(jConflicts, Formatting.Indented);
        streamWriter.WriteLine(jsonRes);
    }

    public static string GetCompareHistoryFolderPath()
    {
        IPCBDocumentInterface pcbDoc = PcbHelper.GetActivePCBDocument();
        if (pcbDoc == null)
        {
            return null;
        }
        // The layout is <board folder>/CompareHistory/<user name>/<n>, and the first n counting up
        // from 1 that does not exist is returned. For example, with 1 and 2 present the result
        // ends in "3"; the folder itself is not created here.
        string root = Path.Combine(Path.GetDirectoryName(pcbDoc.GetDocumentName()), "CompareHistory", WorkspaceHelper.GetCurrentUserName());
        int i = 1;
        while (true)
        {
            string folder = Path.Combine(root, i.ToString());
            if (!Directory.Exists(folder)) 
            {
                return folder;
            }
            i++;
        }
    }

    public static bool DoSaveCompareHistory()
    {
        // Enabled by debug mode, or by the variable being exactly "1".
        return (IsDebugMode() || Environment.GetEnvironmentVariable("Collaborative_SAVECOMPAREHISTORY") == "1");
    }

    public static bool IsDebugMode()
    {
        return Environment.GetEnvironmentVariable("Collaborative_DEBUG") == "1";
    }

    public static bool UsePrimitiveGuids()
    {
        // Inverted default: true unless the variable is exactly "0", so an unset variable means
        // true.
        return Environment.GetEnvironmentVariable("Collaborative_USEGUIDS") != "0";
    }
}
