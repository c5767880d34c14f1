/*
 * Extends Project with queries and user actions for external-file discovery, online
 * synchronization, managed project parameters, modification and commit state, and adding or
 * removing documents. Most methods read state kept elsewhere in the class: LogicalDocuments,
 * OwnedProjects, FVCSProject, VaultGUID and ManagedProjectGUID. ActivateOnlineSynchronization
 * stores the client in fISRClient and sets fISRSaveMode. HandleGetFileList is passed to that
 * client as a callback, and it reads and resets the same save mode. The dialog-driven methods ask
 * the user first and change the document list only after confirmation.
 */
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel;

internal partial class Project : Connective, EDMS_UtilitiesInterfaces.IVaultFileless, RT_ClientServerInterface.INotificationHandler
{
    /// <summary>
    /// Collects the files this project depends on that lie outside it. A document outside the
    /// project folder, and not listed as an owned project, is reported with this project's file as
    /// its user. A document inside the folder is opened, if needed, so it can report its own
    /// external files, but only when aSearchInDocuments is set. After that, each owned project
    /// found in the workspace is searched recursively and its results are appended.
    /// </summary>
    public RT_ClientServerInterface.IExternalFiles GetExternalFiles(bool aSearchInDocuments, bool aCheckForExistence)
    {
        ExternalFiles files = new ExternalFiles();

        // Records one external file together with the path of the file that refers to it.
        void AddToList(string aFileName, string aUsedIn)
        {
            RT_Workspace.IExternalFileInfo fileInfo = new ExternalFileInfo(aFileName, aUsedIn);
            files.Add(fileInfo);
        }

        // Appends every entry of another result list, and ignores a null list.
        void AddToListRange(RT_ClientServerInterface.IExternalFiles aFiles)
        {
            if (aFiles == null)
            {
                return;
            }
            for (int i = 0, count = aFiles.Count(); i < count; i++)
            {
                files.Add(aFiles.GetFileInfo(i));
            }
        }

        // Reuses the document if it is already open; otherwise it is opened hidden and then closed
        // again in the finally block. A document that cannot be opened is skipped without error.
        void AddDocumentFiles(SourceDocument aSourceDocument)
        {
            RT_ClientServerInterface.IServerDocument serverDocument = aSourceDocument.ServerDocument();
            // wasOpened means the document was already open before this call, not that this code
            // opened it.
            bool wasOpened = serverDocument != null;
            if (!wasOpened)
            {
                serverDocument = DXP.GlobalVars.Client.OpenDocumentShowOrHide(aSourceDocument.DocumentKind(), aSourceDocument.FullPath, false);
                if (serverDocument == null)
                {
                    return;
                }
            }
            try
            {
                AddToListRange(serverDocument.GetExternalFiles(aCheckForExistence));
            }
            finally
            {
                // Only documents opened here are closed, so documents the user already has open
                // stay open.
                if (!wasOpened)
                {
                    DXP.GlobalVars.Client.CloseDocument(serverDocument);
                }
            }
        }

        string projectFolder = FullPathProjectFolder();
        // Without a project folder no document can be classed as inside or outside, so the empty
        // list is returned before the cursor or the progress display is touched.
        if (string.IsNullOrEmpty(projectFolder))
        {
            return files;
        }
        // The hourglass and the progress display start before the try block and are stopped in the
        // finally block, even if a document throws. Each recursive call on an owned project starts
        // and stops its own pair.
        DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
        Melnotro.DotNetSupport.IDotNetTools dotNetTools = Melnotro.WorkspaceManager.Core.IoCProvider.Resolve<Melnotro.DotNetSupport.IDotNetTools>();
        dotNetTools.StartLoadingProgress("Search for external files", "Please wait...");
        try
        {
            for (int i = 0, count = LogicalDocuments.Count; i < count; i++)
            {
                SourceDocument document = LogicalDocuments[i];
                if (string.IsNullOrEmpty(document.FullPath))
                {
                    continue;
                }
                // Documents of these kinds are skipped entirely: they are neither opened nor
                // reported as external.
                if (DXP.StringUtils.SameText(document.DocumentKind(), "VirtualBOM")
                    || DXP.StringUtils.SameText(document.DocumentKind(), "VariantManager")
                    || DXP.StringUtils.SameText(document.DocumentKind(), "CmPcbDoc")
                    || DXP.StringUtils.SameText(document.DocumentKind(), "CstrPCB")
                    || DXP.StringUtils.SameText(document.DocumentKind(), "CstrSCH"))
                {
                    continue;
                }
                int index = 0;
                // The folder test is a plain case-insensitive prefix match on the path string. A
                // path listed in OwnedProjects also counts as internal; the index that Find fills
                // in is not used.
                if (document.FullPath.StartsWith(projectFolder, StringComparison.OrdinalIgnoreCase) || OwnedProjects.Find(document.FullPath, ref index))
                {
                    // Internal documents are opened only when the file exists on disk, so missing
                    // documents produce no open attempt.
                    if (File.Exists(document.FullPath) && aSearchInDocuments)
                    {
                        AddDocumentFiles(document);
                    }
                }
                else
                {
                    AddToList(document.FullPath, ProjectFullPath());
                }
            }
            // Each owned project contributes its own external files, including those of its own
            // owned projects. Paths that the workspace cannot resolve to a Project are skipped.
            for (int i = 0, count = OwnedProjects.Count; i < count; i++)
            {
                Project ownedProject = BasicUtils.TheWorkspace.GetProjectFromPath(OwnedProjects[i]);
                if (ownedProject != null)
                {
                    AddToListRange(ownedProject.GetExternalFiles(aSearchInDocuments, aCheckForExistence));
                }
            }
        }
        finally
        {
            dotNetTools.StopLoadingProgress();
            DXP.Utils.EndHourGlass();
        }
        return files;
    }
    /// <summary>
    /// Returns true only when synchronization can be activated and the managed parameter
    /// UseSimpleSync exists and matches true.ToString() ("True") under SameText. Passing
    /// aParameterList uses the caller's parameters instead of asking the server again.
    /// </summary>
    public bool IsEnabledOnlineSynchronization(rt_basic.IInterfaceList aParameterList = null)
    {
        if (CanActivateOnlineSynchronization() && GetManagedParameterValue(aParameterList, "UseSimpleSync", out string parameterValue))
        {
            return DXP.StringUtils.SameText(parameterValue, true.ToString());
        }
        return false;
    }
    /// <summary>
    /// Returns false without side effects if synchronization is already active or cannot be
    /// activated. Otherwise it creates the client, with HandleGetFileList as its file-list
    /// callback. A shared project, or one opened from its original managed path, is activated
    /// online; any other project is activated offline.
    /// </summary>
    public bool ActivateOnlineSynchronization(string aSubjectGUID = "")
    {
        bool result = false;
        if (IsActiveOnlineSynchronization || !CanActivateOnlineSynchronization())
        {
            return result;
        }
        bool hasExternalRepository = HasExternalVCSRepository();
        Rt_EDMS.IEDMS_NotificationService notificationService = GetNotificationService(true);
        // The client is stored before activation, so the field holds it while Activate runs; the
        // failure paths below clear it again.
        fISRClient = Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.ISRClientHelper().CreateISRClient(VaultGUID, aSubjectGUID, ManagedProjectGUID, FullPathProjectFolder(), ProjectFullPath(), hasExternalRepository, IsShared, true, notificationService, new GetProjectFileListEvent(HandleGetFileList));
        try
        {
            if (IsShared || IsLocatedByOriginalPath())
            {
                // With an external repository, the save mode is set to wait for a commit, so
                // HandleGetFileList holds the file list back until the files are committed.
                if (hasExternalRepository)
                {
                    fISRSaveMode = WS_Interfaces.TISRSaveMode.smWaitForCommit;
                }
                else
                {
                    fISRSaveMode = WS_Interfaces.TISRSaveMode.smNone;
                }
                RT_VCSFileNames.IVcsFileNames fileList = null;
                // Without an external repository the current file list is passed directly. With
                // one, null is passed and the list arrives later through the callback.
                if (!hasExternalRepository)
                {
                    fileList = GetProjectFileList(false, true);
                }
                result = fISRClient.Activate(fileList);
                // A refused online activation clears the client, so nothing half-activated is
                // kept.
                if (!result)
                {
                    fISRClient = null;
                }
            }
            else
            {
                result = fISRClient.ActivateOffline();
            }
        }
        catch
        {
            // A throwing activation also leaves no client stored, and the exception is rethrown
            // unchanged.
            fISRClient = null;
            throw;
        }
        return result;
    }
    /// <summary>
    /// Both GUIDs must be set. A shared project also needs a portal that is logged in and has a
    /// non-empty session handle. A non-shared project needs its vault to be the enterprise vault
    /// and the server to support the SimpleSyncSupport feature.
    /// </summary>
    public bool CanActivateOnlineSynchronization()
    {
        if (string.IsNullOrEmpty(ManagedProjectGUID) || string.IsNullOrEmpty(VaultGUID))
        {
            return false;
        }
        if (IsShared)
        {
            Rt_Portal.IPortal portal = DXP.GlobalVars.Portal;
            if (portal == null || !portal.LoggedIn() || string.IsNullOrEmpty(portal.SessionHandle()))
            {
                return false;
            }
        }
        else if (!DXP.StringUtils.SameText(VaultGUID, WorkspaceUtils.EnterpriseVaultGUID()) || !EDP.RtEdmsUtils.IsServerFeatureSupported("SimpleSyncSupport"))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Uses aParameterList when it is given; otherwise it fetches the project's parameters from the
    /// projects service. A missing service or a failed fetch returns false, and the error message
    /// is discarded. aParameterValue is empty whenever false is returned.
    /// </summary>
    private bool GetManagedParameterValue(rt_basic.IInterfaceList aParameterList, string aParameterName, out string aParameterValue)
    {
        aParameterValue = string.Empty;
        if (string.IsNullOrEmpty(aParameterName))
        {
            return false;
        }
        RT_InterfaceListAdapter.IInterfaceListAdapter parameters;
        if (aParameterList == null)
        {
            Rt_EDMS.IEDMS_ManagedProjectsService projectsService = WorkspaceUtils.GetProjectsService(VaultGUID, ManagedProjectGUID, IsShared);
            if (projectsService == null)
            {
                return false;
            }
            parameters = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            if (!projectsService.GetProjectParameters(ManagedProjectGUID, parameters.AsInterfaceList(), out string errorMessage))
            {
                return false;
            }
        }
        else
        {
            parameters = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(aParameterList);
        }
        return GetManagedParameterValue(aParameterName, parameters, out aParameterValue);
    }
    /// <summary>
    /// Returns the value of the first parameter whose name matches. A parameter that is found with
    /// an empty value still returns true, so the return value, not the string, tells whether the
    /// parameter exists.
    /// </summary>
    public static bool GetManagedParameterValue(string aParameterName, RT_InterfaceListAdapter.IInterfaceListAdapter aParameterList, out string aParameterValue)
    {
        Rt_EDMS.IEDMS_ManagedProjectParameter parameter = FindManagedParameterInList(aParameterName, aParameterList);
        if (parameter != null)
        {
            aParameterValue = parameter.GetParameterValue();
            return true;
        }
        aParameterValue = string.Empty;
        return false;
    }
    /// <summary>
    /// Linear scan in list order, so the first name match under SameText wins. Items that are not
    /// managed project parameters are skipped. An empty name or a null list returns null.
    /// </summary>
    public static Rt_EDMS.IEDMS_ManagedProjectParameter FindManagedParameterInList(string aParameterName, RT_InterfaceListAdapter.IInterfaceListAdapter aParameterList)
    {
        if (string.IsNullOrEmpty(aParameterName) || aParameterList == null)
        {
            return null;
        }
        for (int i = 0, count = aParameterList.GetCount(); i < count; i++)
        {
            Rt_EDMS.IEDMS_ManagedProjectParameter parameter = aParameterList.Get(i) as Rt_EDMS.IEDMS_ManagedProjectParameter;
            if (parameter != null && DXP.StringUtils.SameText(parameter.GetParameterName(), aParameterName))
            {
                return parameter;
            }
        }
        return null;
    }
    /// <summary>
    /// Callback the synchronization client uses to get the file list. Without an external
    /// repository the full list is always returned and the mode becomes smNone. With one, the list
    /// is returned only once all files are committed, and then the mode is reset. If files are
    /// uncommitted and cannot be committed, the mode is also reset, so later calls return null at
    /// once without building a list.
    /// </summary>
    private RT_VCSFileNames.IVcsFileNames HandleGetFileList()
    {
        RT_VCSFileNames.IVcsFileNames result = null;
        bool hasExternalRepository = HasExternalVCSRepository();
        if (hasExternalRepository && fISRSaveMode == WS_Interfaces.TISRSaveMode.smNone)
        {
            return result;
        }
        RT_VCSFileNames.IVcsFileNames fileList = GetProjectFileList(hasExternalRepository, true);
        // canCommit is definitely assigned wherever it is read: the else-if branch is reached only
        // when hasExternalRepository is true, and that means IsAllFilesCommited has run.
        bool canCommit;
        if (!hasExternalRepository || IsAllFilesCommited(fileList, out canCommit))
        {
            result = fileList;
            fISRSaveMode = WS_Interfaces.TISRSaveMode.smNone;
        }
        else if (!canCommit)
        {
            fISRSaveMode = WS_Interfaces.TISRSaveMode.smNone;
        }
        return result;
    }
    /// <summary>
    /// True when the local path registered on the server for this managed project equals the folder
    /// of the project file, compared with SameText.
    /// </summary>
    public bool IsLocatedByOriginalPath()
    {
        return DXP.StringUtils.SameText(ManagedProjectLocalPath(), DXP.RtUtils.GetDirectoryName(ProjectFullPath()));
    }
    /// <summary>
    /// Returns an empty string unless both GUIDs are set and the server manager has a session, user
    /// info and a projects service. The manager's enterprise vault must also have the same GUID as
    /// this project. The path is then looked up in the preferences by user GUID and project GUID.
    /// </summary>
    public string ManagedProjectLocalPath()
    {
        string result = string.Empty;
        if (string.IsNullOrEmpty(ManagedProjectGUID) || string.IsNullOrEmpty(VaultGUID))
        {
            return result;
        }
        Rt_EDMS.IEDMS_DXPServerManager serverManager = DXP.Edms.GetDxpServerManager();
        if (serverManager == null
            || string.IsNullOrEmpty(serverManager.GetSessionID())
            || serverManager.GetUserInfo() == null
            || serverManager.GetProjectsService() == null
            || serverManager.GetEnterpriseVault() == null
            || !DXP.StringUtils.SameText(serverManager.GetEnterpriseVault().GetVaultGUID(), VaultGUID))
        {
            return result;
        }
        if (serverManager.GetProjectsService().GetPreferences().GetManagedProjectLocalPath(serverManager.GetUserInfo().GetGUID(), ManagedProjectGUID, out string localPath))
        {
            result = localPath;
        }
        return result;
    }
    /// <summary>
    /// The cache is always cleared first; it is recreated only for debug use and otherwise stays
    /// null.
    /// </summary>
    public void SetDDMObjectsCache(bool aUseDebugObjectCache)
    {
        fDDMObjectsCache = null;
        if (aUseDebugObjectCache)
        {
            fDDMObjectsCache = new DDMDebugObjectsCache(this);
        }
    }
    /// <summary>
    /// Created lazily on the application's UI thread through Dispatcher.Invoke, which blocks the
    /// caller until creation finishes. If creation yields null, the next call tries again.
    /// </summary>
    public Rt_Schematic.ISch_Lib VariantSchLibrary()
    {
        if (fVariantSchLibrary == null)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                fVariantSchLibrary = CreateOrOpenVariantSchLibrary(VariantSchLibraryPath());
            });
        }
        return fVariantSchLibrary;
    }
    /// <summary>
    /// Only board-level projects are considered. The library is opened as soon as any variation of
    /// any variant is an alternate, and the search stops there.
    /// </summary>
    public void InitVariantSchLibraryIfRequired()
    {
        if (ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel)
        {
            return;
        }
        for (int i = 0, variantCount = VariantManager.DM_VariantCount(); i < variantCount; i++)
        {
            RT_Workspace.IProjectVariant variant = VariantManager.DM_Variant(i);
            for (int j = 0, variationCount = variant.DM_VariationCount(); j < variationCount; j++)
            {
                if (variant.DM_Variations(j).DM_VariationKind() == RT_Workspace.TVariationKind.eVariation_Alternate)
                {
                    VariantSchLibrary();
                    return;
                }
            }
        }
    }
    public string ProjectName
    {
        get
        {
            return GetProjectName();
        }
    }
    public RT_Workspace.IProjectVariant NoVariant
    {
        get
        {
            return GetNoVariant();
        }
    }
    private RT_Workspace.IProjectVariant GetNoVariant()
    {
        return VariantManager.DM_NoVariant();
    }
    public WS_Interfaces.IProjectDelphiHelper GetDelphiHelper()
    {
        return fDelphiHelper;
    }
    /// <summary>
    /// True if the project's own server document or any logical document is open and modified.
    /// Documents that are not open count as unmodified. The loop stops at the first modified
    /// document.
    /// </summary>
    public bool IsProjectModified()
    {
        bool modified = ServerDocument() != null && ServerDocument().GetModified();
        for (int i = 0; i < LogicalDocuments.Count && !modified; i++)
        {
            modified = LogicalDocuments[i].ServerDocument() != null && LogicalDocuments[i].ServerDocument().GetModified();
        }
        return modified;
    }
    /// <summary>
    /// Returns false when there is no VCS project and throws when no VCS manager is available. The
    /// project file is checked first, then every document in AllDocuments, stopping at the first
    /// file that needs a commit.
    /// </summary>
    public bool IsNeedCommit(bool aCheckUntracked = false)
    {
        RT_VcsInterfaces.IVcsProject vcsProject = FVCSProject as RT_VcsInterfaces.IVcsProject;
        if (vcsProject == null)
        {
            return false;
        }
        RT_VcsInterfaces.IVcsManager vcsManager = null;
        if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
        {
            throw new Exception("Can not get VCS Manager.");
        }
        if (IsFileNeedCommit(ProjectFullPath(), vcsManager, vcsProject, aCheckUntracked))
        {
            return true;
        }
        for (int i = 0, count = LogicalDocuments.AllDocumentCount(); i < count; i++)
        {
            if (IsFileNeedCommit(LogicalDocuments.AllDocuments(i).FullPath, vcsManager, vcsProject, aCheckUntracked))
            {
                return true;
            }
        }
        return false;
    }
    public bool IsHarnessDesign()
    {
        return DXP.StringUtils.SameText(DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(ProjectFullPath()), "HarnessDesign");
    }
    public bool IsUnderVCS()
    {
        return WorkspaceUtils.DocumentIsUnderVCS(VCSProject, ProjectFullPath());
    }
    public bool InViewUpdate()
    {
        return fViewUpdateCount != 0;
    }
    /// <summary>
    /// Stops at the first logical document whose kind passes DocumentKindIsValidToCompile.
    /// </summary>
    public bool HasCompilableDocuments()
    {
        for (int i = 0, count = LogicalDocuments.Count; i < count; i++)
        {
            SourceDocument document = LogicalDocuments[i];
            if (DocumentKindIsValidToCompile(document.DocumentKind()))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A null document can never be removed, and any document can be removed from a non-reuse-block
    /// project. In a reuse block, removal is allowed when Design Reuse 2 is enabled or when the
    /// document's kind is not unique.
    /// </summary>
    public bool CanRemoveDocument(SourceDocument aDocument)
    {
        // Returns true only if exactly one logical document has this kind. For kinds SCH, PCB, SCH
        // and an SCH document, the first SCH sets found, the second clears it and breaks, so the
        // result is false. A kind that does not occur also gives false.
        bool IsSingleDocumentByKind(SourceDocument aDocument1)
        {
            bool found = false;
            for (int i = 0, count = LogicalDocuments.Count; i < count; i++)
            {
                if (DXP.StringUtils.SameText(LogicalDocuments[i].DocumentKind(), aDocument1.DocumentKind()))
                {
                    if (found)
                    {
                        found = false;
                        break;
                    }
                    found = true;
                }
            }
            return found;
        }

        if (aDocument == null)
        {
            return false;
        }
        if (!IsReuseBlock())
        {
            return true;
        }
        return EDP.RtEdmsUtils.IsDesignReuse2Enabled || !IsSingleDocumentByKind(aDocument);
    }
    /// <summary>
    /// Checks the design vault when there is one and falls back to the repository otherwise. The
    /// result is true when the repository is External or the provider is ptSVN. With neither a
    /// vault nor a repository, the result is false.
    /// </summary>
    public bool CanMigrateToInternalVCS()
    {
        bool result;
        RT_VcsInterfaces.IVcsDesignVault designVault = GetVCSDesignVault();
        if (designVault != null)
        {
            result = designVault.GetRepositoryType() == RT_VcsInterfaces.TRepositoryType.External
                     || designVault.GetProviderType() == RT_VcsInterfaces.TProviderType.ptSVN;
        }
        else
        {
            Rt_EDMS.IVCSRepository repository = GetVCSRepository();
            result = repository != null
                     && (repository.GetKind() == RT_VcsInterfaces.TRepositoryType.External
                         || repository.GetProvider() == RT_VcsInterfaces.TProviderType.ptSVN);
        }
        return result;
    }
    public bool CanSaveToServer
    {
        get
        {
            return GetCanSaveToServer();
        }
    }
    /// <summary>
    /// In fileless editing, the result needs a modification, in the fileless object or the project,
    /// and a vault that is the enterprise vault. Otherwise the project must be managed, have a
    /// vault and a VCS project, and carry VCS or document changes; it must then also be connected
    /// to the server.
    /// </summary>
    private bool GetCanSaveToServer()
    {
        bool result;
        if (VaultFileless != null && VaultFileless.GetIsEditing())
        {
            result = (VaultFileless.GetIsModified() || IsProjectModified())
                     && DXP.StringUtils.SameText(VaultFileless.GetVaultGUID(), WorkspaceUtils.EnterpriseVaultGUID());
        }
        else
        {
            result = IsManaged() && !string.IsNullOrEmpty(VaultGUID) && FVCSProject != null && (IsVCSDataModified() || IsProjectModified());
            if (!result)
            {
                return result;
            }
            result = IsConnectedToServer();
            // When the option to hide unavailable server actions is off, a logged-in portal keeps
            // the action enabled even without a server connection.
            if (!result && !ParameterCache.GetOptionHideNonAvailableServerActions())
            {
                RT_ClientServerInterface.IDXPPortal portal = DXP.GlobalVars.Client.GetDXPPortal();
                result = portal != null && portal.LoggedIn();
            }
        }
        return result;
    }
    public bool CanUpdateFromServer
    {
        get
        {
            return GetCanUpdateFromServer();
        }
    }
    /// <summary>
    /// Never allowed while fileless editing is active. Otherwise it needs a managed project with no
    /// local VCS or document changes and at least one out-of-date VCS status, and then the same
    /// connection or portal test as saving.
    /// </summary>
    private bool GetCanUpdateFromServer()
    {
        bool result;
        if (VaultFileless != null && VaultFileless.GetIsEditing())
        {
            result = false;
        }
        else
        {
            result = IsManaged() && !string.IsNullOrEmpty(VaultGUID) && FVCSProject != null && !IsVCSDataModified() && !IsProjectModified() && IsVCSDataOutdated();
            if (!result)
            {
                return result;
            }
            result = IsConnectedToServer();
            if (!result && !ParameterCache.GetOptionHideNonAvailableServerActions())
            {
                RT_ClientServerInterface.IDXPPortal portal = DXP.GlobalVars.Client.GetDXPPortal();
                result = portal != null && portal.LoggedIn();
            }
        }
        return result;
    }
    /// <summary>
    /// Also requires that no document of kind ESD is present yet, which limits the project to one
    /// such document.
    /// </summary>
    public bool CanAddElectronicsSystemDesignDocument()
    {
        return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable()
               && !EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignViewOnly()
               && ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectFreeDocuments
               && LogicalDocumentKinds().IndexOf("ESD") < 0;
    }
    public bool CanAddSchDocument()
    {
        // A reuse block may hold at most one document kind SCH; other projects are not limited.
        return !IsReuseBlock() || LogicalDocumentKinds().IndexOf("SCH") < 0;
    }
    public bool IsSupportedOnlineSynchronization()
    {
        switch (ObjectKind)
        {
            case RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel:
            case RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign:
            case RT_Workspace.TWorkspaceObjectId.eIdProjectHarness:
                return true;
            default:
                return false;
        }
    }
    private bool IsVCSDataOutdated()
    {
        // True if any entry in the VCS status map is vcsOutOfDate.
        return fVCSAllStatuses.ContainsValue(RT_VcsInterfaces.TVCSStatus.vcsOutOfDate);
    }
    /// <summary>
    /// Returns the document folder relative to OutputPath, with a trailing backslash added, but
    /// only when it is a single path segment. A result equal to the full folder, or one containing
    /// a directory separator, gives an empty string.
    /// </summary>
    public string GeneratedDocumentTargetName(SourceDocument aDocument)
    {
        string documentFolder = DXP.RtUtils.GetDirectoryName(aDocument.FullPath);
        string relativePath = Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.DelphiFunctions().ExtractRelativePath(DXP.RtUtils.AddSlash(OutputPath, '\\'), documentFolder);
        if (!string.Equals(relativePath, documentFolder) && !relativePath.Contains(Path.DirectorySeparatorChar.ToString()))
        {
            return relativePath;
        }
        return string.Empty;
    }
    /// <summary>
    /// index is 1-based: the counter is incremented before it is compared, so index 1 returns the
    /// first valid implementation document. An index of 0 or below, or one past the last match,
    /// returns null.
    /// </summary>
    public SourceDocument GetImplementationDocumentByIndex(int index)
    {
        int implementationIndex = 0;
        for (int i = 0, count = LogicalDocuments.Count; i < count; i++)
        {
            SourceDocument document = LogicalDocuments[i];
            if (IsValidImplementationDocument(document))
            {
                implementationIndex++;
                if (index == implementationIndex)
                {
                    return document;
                }
            }
        }
        return null;
    }
    public bool OwnsProject(string aProjectPath)
    {
        return OwnedProjects.IndexOf(aProjectPath) >= 0;
    }
    public bool OwnsProject(Project aProject)
    {
        // aProject must not be null; ownership is checked by the project's full path.
        return OwnsProject(aProject.ProjectFullPath());
    }
    /// <summary>
    /// Removes from the free-documents project every document that this project also contains,
    /// matched by path. The workspace is notified once, and only if something was removed.
    /// </summary>
    public void TakeOwnershipOfFreeDocuments()
    {
        bool changed = false;
        // The free-documents project itself is excluded, since otherwise it would remove its own
        // documents.
        if (ReferenceEquals(BasicUtils.TheWorkspace.FreeDocumentsProject, this))
        {
            return;
        }
        if (BasicUtils.TheWorkspace.FreeDocumentsProject == null)
        {
            return;
        }
        LogicalDocumentList freeDocuments = BasicUtils.TheWorkspace.FreeDocumentsProject.LogicalDocuments;
        // Iterating backwards keeps removals from shifting documents that have not been visited
        // yet.
        for (int i = freeDocuments.Count - 1; i >= 0; i--)
        {
            SourceDocument document = freeDocuments[i];
            if (GetDocumentFromPath(document.FullPath) != null)
            {
                changed = true;
                freeDocuments.RemoveDocument(document);
            }
        }
        if (changed)
        {
            BasicUtils.TheWorkspace.NotifyWorkspace(2, BasicUtils.TheWorkspace.FreeDocumentsProject);
        }
    }
    /// <summary>
    /// Replaces only the first entry that matches the old path under SameText; no match leaves the
    /// list unchanged.
    /// </summary>
    public void UpdateOwnedProjectIfNeeded(string aOldProjectPath, string aNewProjectPath)
    {
        for (int i = 0, count = OwnedProjects.Count; i < count; i++)
        {
            if (DXP.StringUtils.SameText(OwnedProjects[i], aOldProjectPath))
            {
                OwnedProjects[i] = aNewProjectPath;
                return;
            }
        }
    }
    public int GetComparisonOptionsCount()
    {
        return fComparisonOptions.Count;
    }
    /// <summary>
    /// Loads rather than returns the setting: IsEnableConflictNotifications defaults to true. It is
    /// overwritten with the server's answer only when the project is managed by the current vault,
    /// SoftLocks is supported, and a session and a projects service exist. A reported error is
    /// logged, but the returned flag is still assigned.
    /// </summary>
    public void IsProjectConflictPreventionWarningsEnabled()
    {
        IsEnableConflictNotifications = true;
        if (!IsManagedByCurrentVault())
        {
            return;
        }
        if (!EDP.RtEdmsUtils.IsServerFeatureSupported("SoftLocks"))
        {
            return;
        }
        Rt_EDMS.IEDMS_DXPServerManager serverManager = DXP.Edms.GetDxpServerManager();
        if (serverManager == null || string.IsNullOrEmpty(serverManager.GetSessionID()))
        {
            return;
        }
        Rt_EDMS.IEDMS_ManagedProjectsService projectsService = serverManager.GetProjectsService();
        if (projectsService == null)
        {
            return;
        }
        projectsService.IsProjectConflictPreventionWarningsEnabled(ManagedProjectGUID, out bool enabled, out string errorMessage);
        IsEnableConflictNotifications = enabled;
        if (!string.IsNullOrEmpty(errorMessage))
        {
            Melnotro.Dxp.Classes.Logger.Error("TProject.GetEnableConflictNotifications -> " + errorMessage);
        }
    }
    /// <summary>
    /// Without a session or a projects service, nothing changes, including the local flag.
    /// Otherwise the flag is set locally and sent to the server, and any error message is logged.
    /// </summary>
    public void SetProjectConflictPreventionWarningsEnabled(bool aUpdateParameters)
    {
        Rt_EDMS.IEDMS_DXPServerManager serverManager = DXP.Edms.GetDxpServerManager();
        if (serverManager == null || string.IsNullOrEmpty(serverManager.GetSessionID()))
        {
            return;
        }
        Rt_EDMS.IEDMS_ManagedProjectsService projectsService = serverManager.GetProjectsService();
        if (projectsService == null)
        {
            return;
        }
        IsEnableConflictNotifications = aUpdateParameters;
        projectsService.SetProjectConflictPreventionWarningsEnabled(ManagedProjectGUID, IsEnableConflictNotifications, out string errorMessage);
        if (!string.IsNullOrEmpty(errorMessage))
        {
            Melnotro.Dxp.Classes.Logger.Error("TProject.SetEnableConflictNotifications -> " + errorMessage);
        }
    }
    /// <summary>
    /// Picks a dialog filter from the project kind; some kinds also need a product feature, and
    /// unlisted kinds return false. It then runs the open dialog and separates picks that replace
    /// missing documents. The remaining picks are filtered, external files are confirmed, and the
    /// documents are added. Returns true only when the additions ran and succeeded.
    /// </summary>
    public bool ChooseAndAddSourceDocuments()
    {
        // Every selected path outside the project folder is reported as external, with the project
        // file as its user.
        RT_ClientServerInterface.IExternalFiles GetExternalFilesToAdd(RT_CommonInterfaces.IStrings aDocumentPathList)
        {
            ExternalFiles externalFiles = new ExternalFiles();
            for (int i = 0, count = aDocumentPathList.GetCount(); i < count; i++)
            {
                string documentPath = aDocumentPathList.GetItem(i);
                if (!documentPath.StartsWith(FullPathProjectFolder(), StringComparison.OrdinalIgnoreCase))
                {
                    ExternalFileInfo fileInfo = new ExternalFileInfo(documentPath, ProjectFullPath());
                    externalFiles.Add(fileInfo);
                }
            }
            return externalFiles;
        }

        bool ConfirmAddExternalFiles(RT_ClientServerInterface.IExternalFiles aExternalFiles)
        {
            // Nothing to confirm, or no dialog available, counts as confirmed.
            if (aExternalFiles == null || aExternalFiles.Count() == 0)
            {
                return true;
            }
            RT_ProjectDialogs.IProjectDialogsFactory dialogsFactory = WorkspaceUtils.GetProjectDialogsFactory();
            if (dialogsFactory != null)
            {
                RT_ProjectDialogs.IProjectExternalFilesDialog dialog = dialogsFactory.CreateProjectExternalFilesDialog();
                if (dialog != null)
                {
                    return dialog.Run(aExternalFiles, true);
                }
            }
            return true;
        }

        // Works only when missing-file management is enabled. Each selected path that matches a
        // document marked missing in storage is removed from the selection. The path is kept for
        // replacement only if the user answers yes.
        DXP.TStringList ExtractMissingDocs(RT_CommonInterfaces.IStrings aDocumentPathList)
        {
            DXP.TStringList missingDocs = new DXP.TStringList();
            if (!EDP.RtUtils.ManageMissingFiles())
            {
                return missingDocs;
            }
            int index = 0;
            while (index < aDocumentPathList.GetCount())
            {
                SourceDocument document = GetDocumentFromPathInclMissing(aDocumentPathList.GetItem(index));
                if (document != null && document.IsMissingInStorage)
                {
                    string relativePath = PathCompat.GetRelativePath(DXP.RtUtils.GetDirectoryName(ProjectFullPath()), aDocumentPathList.GetItem(index));
                    if (DXP.Utils.ConfirmNoYes(string.Format("The project already contains the missing document \"{0}\"\r\nReplace the missing document with new one?", relativePath)))
                    {
                        missingDocs.Add(aDocumentPathList.GetItem(index));
                    }
                    ((RT_CommonInterfaces.IStrings2)aDocumentPathList).Delete(index);
                }
                else
                {
                    // The index advances only when nothing was deleted, because Delete shifts the
                    // next path into the same slot. For [a, m, b] with m missing, m is deleted at
                    // index 1 and b is checked next at index 1.
                    index++;
                }
            }
            return missingDocs;
        }

        void RefreshProjectVCS()
        {
            string parameters = "ObjectKind=FocusedProject|Action=RefreshProject";
            DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", parameters, (RT_ClientServerInterface.IServerDocumentView)null);
        }

        // Replaces each document that is still missing, then notifies the workspace and refreshes
        // version control once. An empty list triggers neither.
        void ReplaceMissingDocs(DXP.TStringList aMissingDocsList)
        {
            if (!EDP.RtUtils.ManageMissingFiles())
            {
                return;
            }
            if (aMissingDocsList.Count <= 0)
            {
                return;
            }
            for (int i = 0, count = aMissingDocsList.Count; i < count; i++)
            {
                SourceDocument document = GetDocumentFromPathInclMissing(aMissingDocsList[i]);
                if (document != null && document.IsMissingInStorage)
                {
                    ReplaceMissingDocument(document, aMissingDocsList[i]);
                }
            }
            BasicUtils.TheWorkspace.NotifyWorkspace(2, this);
            RefreshProjectVCS();
        }

        bool result = false;
        RT_Workspace.TFilterKind filterKind;
        switch (ObjectKind)
        {
            case RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign:
                if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                {
                    return result;
                }
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_SystemDesign;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_PCB;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectFPGA:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_FPGA;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectCore:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_Core;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectEmbedded:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_EMB;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectScript:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_SCR;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectLibrary:
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_ILB;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA:
                if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                {
                    return result;
                }
                filterKind = RT_Workspace.TFilterKind.fkMultiBoardAssembly;
                break;
            case RT_Workspace.TWorkspaceObjectId.eIdProjectHarness:
                if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable())
                {
                    return result;
                }
                filterKind = RT_Workspace.TFilterKind.eFilter_ProjectSource_Harness;
                break;
            default:
                return result;
        }
        // The dialog starts on the project path with a .sch extension and the first filter entry
        // selected.
        string fileName = Path.ChangeExtension(ProjectFullPath(), ".sch");
        int filterIndex = 1;
        string caption = "Choose Documents to Add to Project [" + ProjectFileName() + "]";
        RT_CommonInterfaces.IStrings documentPaths;
        if (!Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().RunOpenDocumentDialog(caption, true, ref fileName, filterKind, filterIndex, out documentPaths))
        {
            return result;
        }
        if (documentPaths.GetCount() == 0)
        {
            return result;
        }
        // Missing-document picks are taken out before filtering and adding, so they are not also
        // added as new documents. Their replacement still runs at the end, even when nothing else
        // is added.
        DXP.TStringList missingDocs = ExtractMissingDocs(documentPaths);
        FilterDocumentsToAdd(ref documentPaths);
        if (documentPaths.GetCount() > 0)
        {
            RT_ClientServerInterface.IExternalFiles externalFiles = null;
            // The external-file confirmation is shown only for managed projects whose VCS project
            // is not an IVcsProject.
            if (IsManaged() && !(FVCSProject is RT_VcsInterfaces.IVcsProject))
            {
                externalFiles = GetExternalFilesToAdd(documentPaths);
            }
            // If the user declines the external files, the short-circuit skips AddSourceDocuments
            // and the result stays false.
            result = ConfirmAddExternalFiles(externalFiles) && AddSourceDocuments(documentPaths);
        }
        ReplaceMissingDocs(missingDocs);
        return result;
    }
    /// <summary>
    /// Refuses, with a warning, while a local VCS conflict exists for the file. A managed output
    /// job reference is always removed from the project, and the reference is dropped on
    /// confirmation. Templates and reuse blocks only offer removal from the project. Other
    /// documents let the user choose between deleting and removing. Returns whether the user
    /// confirmed.
    /// </summary>
    public bool ConfirmAndDeleteProjectDocument(SourceDocument sourceDocument)
    {
        if (sourceDocument == null)
        {
            return false;
        }
        RT_VcsInterfaces.IVcsProject vcsProject = FVCSProject as RT_VcsInterfaces.IVcsProject;
        if (vcsProject != null && EDP.RtVcsUtils.FindLocalConflictByFilePath(vcsProject, sourceDocument.FullPath) != null)
        {
            DXP.Utils.ShowWarning("You must resolve VCS conflict before deleting the document \"" + sourceDocument.FileName + "\"", "");
            return false;
        }
        bool confirmed;
        bool removeFromProject;
        if (FindManagedOutputJobReferenceByDocument(sourceDocument, out RevisionReference outputJobReference))
        {
            removeFromProject = true;
            confirmed = ConfirmDeleteManagedOutputJob(outputJobReference);
            if (confirmed)
            {
                ManagedOutputJobs.Remove(outputJobReference);
            }
        }
        else if (IsTemplate() || IsReuseBlock())
        {
            removeFromProject = true;
            confirmed = DXP.Utils.ConfirmNoYesWithCaption("Remove from Project", "Do you wish to remove " + sourceDocument.FileName + "?");
        }
        else
        {
            string message = string.Format("Please choose how to remove file \"{0}\"", sourceDocument.FileName);
            confirmed = ConfirmDeleteOrRemoveFromProject(message, out removeFromProject, false);
        }
        if (confirmed)
        {
            DoRemoveSourceDocument(sourceDocument, removeFromProject);
        }
        return confirmed;
    }
    /// <summary>
    /// An empty list returns false, and a single document goes through the single-document path
    /// with its specific prompts. For several documents, the user is asked once and the same choice
    /// applies to each of them. The workspace form and project updates are suspended during the
    /// loop and resumed in finally, even if a removal throws.
    /// </summary>
    public bool ConfirmAndDeleteDocumentList(ConnectiveList sourceDocumentList)
    {
        if (sourceDocumentList.Count == 0)
        {
            return false;
        }
        if (sourceDocumentList.Count == 1)
        {
            return ConfirmAndDeleteProjectDocument((SourceDocument)sourceDocumentList[0]);
        }
        bool confirmed = ConfirmDeleteOrRemoveFromProject(string.Format("Please choose how to remove these {0} documents?", sourceDocumentList.Count), out bool removeFromProject, true);
        if (!confirmed)
        {
            return confirmed;
        }
        BasicUtils.TheWorkspace.WorkspaceForm().BeginWorkspaceFormUpdate();
        BeginUpdate();
        try
        {
            for (int i = 0, count = sourceDocumentList.Count; i < count; i++)
            {
                DoRemoveSourceDocument((SourceDocument)sourceDocumentList[i], removeFromProject);
            }
        }
        finally
        {
            EndUpdate();
            BasicUtils.TheWorkspace.WorkspaceForm().EndWorkspaceFormUpdate();
        }
        return confirmed;
    }
}
