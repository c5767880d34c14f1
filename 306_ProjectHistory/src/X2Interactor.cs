/*
 * Connects the client's workspace and its connected server vault to the project history view.
 * InitializeData reads the connection state, login state, vault GUID and projects UI address once.
 * These cached values drive IsEnabled and the history page URLs that GetProjectInfo,
 * GetServerProject and GetAvailableCommands build. A project comes either from an explicitly set
 * server project or from the parameter string and the focused workspace project. Each feature
 * check needs a server feature flag plus every listed licence feature. GetProjectLocalChangesInfo
 * walks a project's files through version control status and returns the changed ones as
 * Base64-encoded JSON.
 */
using DXP;
using Melnotro.EDAPlatformExtension.Utils;
using ProjectHistory.Serialization;
using ProjectHistory.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using Utils = EDP.Utils;

namespace ProjectHistory
{
    public class X2Interactor
    {
        /// <summary>
        /// Placeholders are the projects UI base address, the managed project GUID and the
        /// semicolon-joined command list; e.g. base U, GUID g and commands "A;B" give
        /// "U/historyframe?id=g&amp;availableCommands=A;B".
        /// </summary>
        private const string ProjectHistoryPageUrlFormat01 = "{0}/historyframe?id={1}&availableCommands={2}";

        /// <summary>
        /// Paired with projectGuid to select a server project. HasActiveServerProject needs both to
        /// be non-empty, and GetServerProject needs the connected vault's GUID to match this one.
        /// </summary>
        private string projectVaultGuid;
        private string projectGuid;
        /// <summary>
        /// Set by InitializeData from the discovery service. It is empty when that service or its
        /// PROJECTSUI entry is missing, and then built URLs start with the path segment.
        /// </summary>
        private string projectsServiceUiUrl;

        /// <summary>
        /// GetProjectInfo passes this string to GetTargetProjectInfo, which reads ObjectKind and
        /// DocumentPath from it.
        /// </summary>
        public string Parameters { get; set; }
        public string ActiveDocumentPath { get; set; }
        public string ActiveDocumentFullPath { get; set; }
        public string CompareMode { get; set; }
        public string CompareType { get; set; }

        /// <summary>
        /// Combines only the values cached by InitializeData, without querying the server again;
        /// FinalizeData sets all four to false.
        /// </summary>
        public bool IsEnabled => IsInitialized && IsLoggedIn && IsConnected && IsProjectHistorySupported;

        public string GetSessionId() => Utils.GetDXPServerManager()?.GetSessionID();

        /// <summary>
        /// GetProjectInfo compares this case-insensitively with each project's vault GUID to decide
        /// whether the project belongs to the connected server.
        /// </summary>
        public string VaultGUID { get; private set; } = string.Empty;

        public bool IsProjectHistorySupported { get; private set; }

        public bool IsInitialized { get; private set; }

        public bool IsConnected { get; private set; }

        public bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Unlike IsProjectHistorySupported, this and IsServerSupportsFileHistory query the current
        /// vault on every read instead of using cached state.
        /// </summary>
        public bool IsServerSupportsProjectHistory
        {
            get
            {
                var vault = IEDMS_DXPServerManagerHelper.GetEnterpriseVault(Utils.GetDXPServerManager());
                return vault != null && IsProjectHistoryAvailable(vault);
            }
        }


        public bool IsServerSupportsFileHistory
        {
            get
            {
                var serverCliMgr = Utils.GetDXPServerManager();
                var vault = serverCliMgr == null ? null : IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverCliMgr);
                // Checks only the server feature flag; no licence feature is consulted.
                return vault != null && vault.IsFeatureSupported("SingleFileProjectHistorySupport");
            }
        }

        /// <summary>
        /// The mode is matched case-insensitively. A missing vault, or any mode other than SCH, PCB
        /// or BOM, gives false.
        /// </summary>
        public bool IsServerSupportsCompare(string compareMode)
        {
            if (string.IsNullOrEmpty(compareMode))
                return false;

            var serverCliMgr = Utils.GetDXPServerManager();
            var vault = serverCliMgr == null ? null : IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverCliMgr);
            if (vault == null)
                return false;

            if (compareMode.Equals("SCH", StringComparison.OrdinalIgnoreCase))
                return IsLocalCompareSCHAvailable(vault);

            if (compareMode.Equals("PCB", StringComparison.OrdinalIgnoreCase))
                return IsLocalComparePCBAvailable(vault);

            return compareMode.Equals("BOM", StringComparison.OrdinalIgnoreCase) && IsLocalCompareBOMAvailable(vault);
        }

        public void InitializeData()
        {
            // Runs at most once until FinalizeData clears IsInitialized; a failed run leaves it
            // false, so the next call tries again.
            if (IsInitialized)
                return;
            try
            {
                IEDMS_DXPServerManager serverCliMgr = Utils.GetDXPServerManager();
                IEDMS_Vault enterpriseVault = IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverCliMgr);
                IsConnected = enterpriseVault is not null;

                VaultGUID = enterpriseVault?.GetVaultGUID() ?? string.Empty;
                // && binds tighter than ||, so the user counts as logged in when the portal
                // reports a login, or when a vault is connected and Edms reports no workspace
                // connection.
                IsLoggedIn = IClientHelper.GetDXPPortal(GlobalVars.Client).LoggedIn()
                             || IsConnected && !Edms.IsConnectedToWorkspace();
                projectsServiceUiUrl = IEDMS_DXPServerManagerHelper.GetDiscoveryService(serverCliMgr)
                                                                   ?.GetServiceURL("PROJECTSUI") ?? string.Empty;

                if (enterpriseVault is not null)
                {
                    Logger.Trace("Workspace is connected. Checking feature and license availability...");
                    // Evaluated only when a vault exists; otherwise IsProjectHistorySupported
                    // keeps its previous value, which is false after construction or FinalizeData.
                    IsProjectHistorySupported = IsProjectHistoryAvailable(enterpriseVault);
                }
                else
                    Logger.Trace("Workspace is not connected - feature disabled.");
                IsInitialized = true;
            }
            catch (Exception ex)
            {
                // An exception thrown after some flags were assigned leaves those flags as set,
                // but IsInitialized false.
                Logger.Error($"Unexpected error during initialization: {ex}");
                IsInitialized = false;
            }
        }

        /// <summary>
        /// Clears the cached state so the next InitializeData reads everything again; the active
        /// server project and projectsServiceUiUrl are left unchanged.
        /// </summary>
        public void FinalizeData()
        {
            IsInitialized = false;
            IsLoggedIn = false;
            IsConnected = false;
            IsProjectHistorySupported = false;
            VaultGUID = string.Empty;
        }

        public ProjectInfo GetTargetProjectInfo(string parameters = null)
        {
            var workspace = IClientHelper.GetDXPWorkspace(GlobalVars.Client);
            string targetObjectKind = string.Empty;
            string objectAddonPath = string.Empty;
            // The parameter route is taken only when ObjectKind and DocumentPath are both present
            // and non-empty, read in that order with short-circuiting. Any other ObjectKind, or a
            // missing value, falls through to the focused project.
            if (!string.IsNullOrEmpty(parameters)
                && DXP.Utils.GetParamterValue(parameters, "ObjectKind", ref targetObjectKind)
                && !string.IsNullOrEmpty(targetObjectKind)
                && DXP.Utils.GetParamterValue(parameters, "DocumentPath", ref objectAddonPath)
                && !string.IsNullOrEmpty(objectAddonPath))
            {
                if (targetObjectKind.Equals("Project", StringComparison.OrdinalIgnoreCase))
                {
                    var project = IDXPWorkSpaceHelper.DM_GetProjectFromPath(workspace, objectAddonPath);
                    return GetProjectInfo(project);
                }

                if (targetObjectKind.Equals("Document", StringComparison.OrdinalIgnoreCase))
                {
                    var document = IDXPWorkSpaceHelper.DM_GetDocumentFromPath(workspace, objectAddonPath);
                    // A document resolves to its owning project; an unknown path yields null,
                    // which GetProjectInfo returns unchanged.
                    return GetProjectInfo(document != null ? IDXPDocumentHelper.DM_Project(document) : null);
                }
            }

            var focusedProject = IDXPWorkSpaceHelper.DM_FocusedProject(workspace);
            return GetProjectInfo(focusedProject);
        }

        public IDXPWorkSpace GetWorkspace()
            => IClientHelper.GetDXPWorkspace(GlobalVars.Client);

        public ProjectInfo GetProjectInfoByPath(string projectFilePath)
        {
            var workspace = IClientHelper.GetDXPWorkspace(GlobalVars.Client);
            var project = IDXPWorkSpaceHelper.DM_GetProjectFromPath(workspace, projectFilePath);
            return GetProjectInfo(project);
        }

        /// <summary>
        /// Builds the ProjectInfo for a workspace project; a null project gives null.
        /// </summary>
        private ProjectInfo GetProjectInfo(IDXPProject dxpPrj)
        {
            if (dxpPrj == null)
                return null;

            var dxpWorkspace = IClientHelper.GetDXPWorkspace(GlobalVars.Client);
            // The default PCB type comes from the workspace's focused project, not from dxpPrj.
            var workspaceProject = (dxpWorkspace as IWorkspace)?.DM_FocusedProject();

            var guid = dxpPrj.DM_ManagedProjectGUID();
            // A project counts as a server project only when it has a managed GUID and its vault
            // GUID matches the cached VaultGUID; otherwise the history URL is empty.
            var isServerProject = !string.IsNullOrEmpty(guid) && string.Equals(dxpPrj.DM_VaultGUID(), VaultGUID, StringComparison.OrdinalIgnoreCase);
            // The project file's document kind, e.g. PCBPROJECT, decides whether local compare
            // commands are added.
            var projectKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(dxpPrj.DM_ProjectFullPath());
            var availableCommands = GetAvailableCommands(projectKind);
            var url = isServerProject
                ? string.Format(ProjectHistoryPageUrlFormat01, projectsServiceUiUrl, guid, availableCommands)
                : string.Empty;
            var serverCliMgr = Utils.GetDXPServerManager();
            var vault = serverCliMgr == null ? null : IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverCliMgr);
            // isActive is true here and false for projects built by GetServerProject.
            return new ProjectInfo(
                managedProjectGuid: guid,
                fileName: dxpPrj.DM_ProjectFileName(),
                vaultGuid: dxpPrj.DM_VaultGUID(),
                path: dxpPrj.DM_ProjectFullPath(),
                projectHistoryUrl: url,
                defaultPcbType: workspaceProject?.DM_GetDefaultPcbType(),
                canShowLocalChanges: CanShowLocalChanges(guid, vault),
                isSharedWithMe: dxpPrj.DM_IsSharedWithMe(),
                isSolution: dxpPrj.DM_IsSolution(),
                isActive: true);
        }

        public ProjectInfo GetServerProject()
        {
            var serverCliMgr = Utils.GetDXPServerManager();
            var vault = IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverCliMgr);
            // The stored server project is usable only while connected to the same vault, with
            // GUIDs compared case-insensitively.
            if (vault == null || !string.Equals(vault.GetVaultGUID(), projectVaultGuid, StringComparison.OrdinalIgnoreCase))
            {
                Logger.Error("Not connected to target server");
                return null;
            }

            var projService = IEDMS_DXPServerManagerHelper.GetProjectsService(serverCliMgr);
            if (projService == null)
            {
                Logger.Error("ProjectsService is not available");
                return null;
            }

            // outMsg holds the service's reason and is logged when no project comes back.
            var project = IEDMS_ManagedProjectsServiceHelper.GetProjectByGUID(projService, projectGuid, out string outMsg);
            if (project == null)
            {
                Logger.Error($"Cannot get {projectGuid} managed project: {outMsg}");
                return null;
            }
            // The server's project type string selects compare commands the same way a workspace
            // project's document kind does.
            var available = GetAvailableCommands(project.GetProjectType());
            // The path is empty, so SetFocusedProject ignores the result, and the file name is the
            // project's HRID.
            return new ProjectInfo(
                managedProjectGuid: projectGuid,
                fileName: project.GetHRID(),
                vaultGuid: projectVaultGuid,
                path: string.Empty,
                projectHistoryUrl: string.Format(ProjectHistoryPageUrlFormat01, projectsServiceUiUrl, projectGuid, available),
                defaultPcbType: string.Empty,
                canShowLocalChanges: CanShowLocalChanges(projectGuid, vault),
                isSharedWithMe: false,
                isSolution: false,
                isActive: false);
        }

        /// <summary>
        /// An explicitly set server project takes precedence over the parameters and the focused
        /// workspace project.
        /// </summary>
        public ProjectInfo GetProjectInfo()
            => HasActiveServerProject() ? GetServerProject() : GetTargetProjectInfo(Parameters);

        public bool HasActiveServerProject()
            => !string.IsNullOrEmpty(projectVaultGuid) && !string.IsNullOrEmpty(projectGuid);

        /// <summary>
        /// Values are stored as given; null or empty for either one makes HasActiveServerProject
        /// false.
        /// </summary>
        public void SetActiveServerProject(string vaultGuid, string projectGuid)
        {
            projectVaultGuid = vaultGuid;
            this.projectGuid = projectGuid;
        }

        public void ResetActiveServerProject()
        {
            projectVaultGuid = string.Empty;
            projectGuid = string.Empty;
        }

        public string[] GetOpenedProjectPaths()
        {
            var workspace = IClientHelper.GetDXPWorkspace(GlobalVars.Client);
            // Paths come back in the workspace's project index order.
            var pathsCount = workspace.DM_ProjectCount();
            var projectQueue = new List<string>();
            for (int i = 0; i < pathsCount; i++)
            {
                var prj = IDXPWorkSpaceHelper.DM_Projects(workspace, i);
                projectQueue.Add(prj.DM_ProjectFullPath());
            }
            return projectQueue.ToArray();
        }

        /// <summary>
        /// Scans open projects in index order and matches the managed GUID case-insensitively; with
        /// duplicate GUIDs, the lowest index wins.
        /// </summary>
        public IDXPProject GetProjectByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                return null;

            for (int i = 0; i < GlobalVars.DXPWorkSpace.DM_ProjectCount(); i++)
            {
                var prj = IDXPWorkSpaceHelper.DM_Projects(GlobalVars.DXPWorkSpace, i);
                if (string.Equals(prj?.DM_ManagedProjectGUID(), guid, StringComparison.OrdinalIgnoreCase))
                {
                    return prj;
                }
            }
            return null;
        }

        public void SetFocusedProject(ProjectInfo projectInfo)
        {
            if (string.IsNullOrEmpty(projectInfo.Path) ||
                !(IClientHelper.GetDXPWorkspace(GlobalVars.Client) is IWorkspace workspace))
                return;

            var project = workspace.DM_GetProjectFromPath(projectInfo.Path);
            project?.DM_SetAsCurrentProject();
        }

        /// <summary>
        /// Comparison needs all of these: an open project found by GUID, not shared with the user,
        /// a .PrjPcb file (case-insensitive), and a version control project whose design vault is
        /// internal. The first failed check returns false.
        /// </summary>
        public bool IsProjectSupportsComparison(string projectGuid)
        {
            if (string.IsNullOrEmpty(projectGuid))
                return false;

            var prj = GetProjectByGuid(projectGuid);
            if (prj == null)
                return false;

            if (prj.DM_IsSharedWithMe())
                return false;

            if (!string.Equals(System.IO.Path.GetExtension(prj.DM_ProjectFullPath()), ".PrjPcb", StringComparison.OrdinalIgnoreCase))
                return false;

            if (!(prj.DM_GetVCSProject() is IVcsProject vcsPrj)
                || IVcsProjectHelper.DesignVault(vcsPrj) is not IVcsDesignVault designVault
                || IVcsDesignVaultHelper.GetRepositoryType(designVault) != TRepositoryType.TRepositoryType_Internal)
                return false;
            return true;
        }

        /// <summary>
        /// Applies the same project checks as IsProjectSupportsComparison, but tests the repository
        /// type last, together with the version control status of the focused document.
        /// </summary>
        public bool IsProjectSupportsPCBCollaborationComparison(string projectGuid)
        {
            if (string.IsNullOrEmpty(projectGuid))
                return false;

            var prj = GetProjectByGuid(projectGuid);
            if (prj == null)
                return false;

            if (prj.DM_IsSharedWithMe())
                return false;

            if (!string.Equals(System.IO.Path.GetExtension(prj.DM_ProjectFullPath()), ".PrjPcb", StringComparison.OrdinalIgnoreCase))
                return false;

            if (!(prj.DM_GetVCSProject() is IVcsProject vcsPrj)
                || IVcsProjectHelper.DesignVault(vcsPrj) is not IVcsDesignVault designVault)
                return false;

            var workspace = GetWorkspace();
            var focusedDocument = workspace == null ? null : IDXPWorkSpaceHelper.DM_FocusedDocument(workspace);
            // The focused document needs an entry in the project's last-revisions cache; without
            // one, the result is false.
            if (vcsPrj is ILastRevisionsCache revisionsCache
                && ILastRevisionsCacheHelper.Find(revisionsCache, focusedDocument?.DM_FullPath()) is { } revisionInfo)
            {
                // Conflicts and local modifications block the comparison, while outdated and
                // up-to-date documents allow it; e.g. modified plus out-of-date maps to
                // ConflictPrevention, which is allowed.
                var status = GetVcsDocumentStatus(ILastRevisionsInfoHelper.GetVCSStatus(revisionInfo));
                return IVcsDesignVaultHelper.GetRepositoryType(designVault) == TRepositoryType.TRepositoryType_Internal &&
                                    (status != DocumentVcsStatus.ConflictDetected &&
                                     status != DocumentVcsStatus.LocalModification);

            }
            return false;
        }

        /// <summary>
        /// Returns null if any prerequisite is missing: the GUID, the open project, its version
        /// control project, the VersionControl server module, or server user info.
        /// </summary>
        public string GetProjectLocalChangesInfo(string projectGuid, string activeDocumentFullPath, string compareType)
        {
            if (string.IsNullOrEmpty(projectGuid))
                return null;

            var prj = GetProjectByGuid(projectGuid);
            if (prj == null)
                return null;

            var vcsPrj = prj.DM_GetVCSProject() as IVcsProject;
            if (vcsPrj == null)
                return null;

            var vcsMgr = IClientHelper.GetServerModuleByName(GlobalVars.Client, "VersionControl") as IVcsManager;
            if (vcsMgr == null)
                return null;


            var serverCliMgr = Utils.GetDXPServerManager();
            var uerInfo = serverCliMgr == null ? null : IEDMS_DXPServerManagerHelper.GetUserInfo(serverCliMgr);
            if (uerInfo == null)
                return null;

            using (var stream = new MemoryStream())
            {
                // ownsStream is false, so disposing the writer leaves the memory stream to the
                // outer using. Output is indented with two spaces, and the stream is read only
                // after the writer is flushed and disposed.
                using (var xmlWriter = JsonReaderWriterFactory.CreateJsonWriter(stream, Encoding.UTF8, false, true, "  "))
                {
                    var projectLocalChangesInfo = PrepareLocalChangesInfo(prj, vcsPrj, vcsMgr, uerInfo, activeDocumentFullPath, compareType);
                    var serializer = new DataContractJsonSerializer(typeof(ProjectLocalChangesInfo));
                    serializer.WriteObject(xmlWriter, projectLocalChangesInfo);
                    xmlWriter.Flush();
                }

                var byteData = stream.ToArray();
                // Callers receive the UTF-8 JSON bytes as a Base64 string, not the JSON text.
                return Convert.ToBase64String(byteData);
            }
        }

        /// <summary>
        /// Needs the DomainSpecificProjectHistory server feature plus the single listed licence
        /// feature.
        /// </summary>
        private bool IsProjectHistoryAvailable(IEDMS_Vault vault)
            => IsFeatureAndLicenseAvailable(vault,
                    serverFeatureName: "DomainSpecificProjectHistory",
                    licenseFeatureNames: ["Melnotro_AFS_Project_History"]);

        /// <summary>
        /// Each local compare variant needs the shared LocalChangesCompareSupport server feature,
        /// the general compare-local-changes licence, and one licence specific to its type.
        /// </summary>
        private bool IsLocalCompareSCHAvailable(IEDMS_Vault vault)
            => IsFeatureAndLicenseAvailable(vault,
                    serverFeatureName: "LocalChangesCompareSupport",
                    licenseFeatureNames: ["Melnotro_AFS_CompareLocalChanges", "Melnotro_AFS_CompareSCH"]);

        private bool IsLocalComparePCBAvailable(IEDMS_Vault vault)
            => IsFeatureAndLicenseAvailable(vault,
                    serverFeatureName: "LocalChangesCompareSupport",
                    licenseFeatureNames: ["Melnotro_AFS_CompareLocalChanges", "Melnotro_AFS_ComparePCB"]);

        private bool IsLocalCompareBOMAvailable(IEDMS_Vault vault)
            => IsFeatureAndLicenseAvailable(vault,
                    serverFeatureName: "LocalChangesCompareSupport",
                    licenseFeatureNames: ["Melnotro_AFS_CompareLocalChanges", "Melnotro_AFS_CompareLocalChanges_BOM"]);

        /// <summary>
        /// Returns false at the first licence feature the user is not allowed. An empty list passes
        /// once the server feature and user details exist.
        /// </summary>
        private bool IsFeatureAndLicenseAvailable(IEDMS_Vault vault, string serverFeatureName, string[] licenseFeatureNames)
        {
            if (vault == null || !vault.IsFeatureSupported(serverFeatureName))
                return false;

            var user = IEDMS_VaultHelper.GetUserDetails(vault);
            if (user == null)
                return false;

            foreach (var featureName in licenseFeatureNames)
            {
                if (!user.IsSuffixedFeatureAllowed(featureName))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True only for a comparable open project where at least one of SCH, PCB or BOM local
        /// compare is available.
        /// </summary>
        private bool CanShowLocalChanges(string projectGuid, IEDMS_Vault vault)
            => IsProjectSupportsComparison(projectGuid) && (IsLocalCompareSCHAvailable(vault) ||
                                                           IsLocalComparePCBAvailable(vault) ||
                                                           IsLocalCompareBOMAvailable(vault));

        /// <summary>
        /// Starts from Constants.AvailableCommands and, for PCBPROJECT with a connected vault, adds
        /// one URL command per available compare type. E.g. base commands A and B with only SCH
        /// available give "A;B;ProjectHistory:CompareLocalSCH_URL".
        /// </summary>
        private string GetAvailableCommands(string projectType)
        {
            var availableCommands = new List<string>(Constants.AvailableCommands);
            if (IEDMS_DXPServerManagerHelper.GetEnterpriseVault(Utils.GetDXPServerManager()) is IEDMS_Vault vault)
            {
                if (string.Equals(projectType, "PCBPROJECT", StringComparison.OrdinalIgnoreCase))
                {
                    if (IsLocalCompareSCHAvailable(vault))
                        availableCommands.Add("ProjectHistory:CompareLocalSCH_URL");

                    if (IsLocalComparePCBAvailable(vault))
                        availableCommands.Add("ProjectHistory:CompareLocalPCB_URL");

                    if (IsLocalCompareBOMAvailable(vault))
                        availableCommands.Add("ProjectHistory:CompareLocalBOM_URL");
                }
            }
            return string.Join(";", availableCommands);
        }

        private ProjectLocalChangesInfo PrepareLocalChangesInfo(IDXPProject dxpProject, IVcsProject vcsProject, IVcsManager vcsManager,
                                                IEDMS_DXPServerUserInfo userInfo, string activeDocumentFullPath, string compareType)
        {
            // CreatedAt is the UTC time in ISO 8601 form with a literal +00:00 offset; the display
            // name joins the first and last names with one space.
            var projectLocalChanges = new ProjectLocalChangesInfo
            {
                Type = "LocalChanges",
                CreatedAt = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'+00:00'"),
                CreatedByDisplayName = userInfo.GetFirstName() + " " + userInfo.GetLastName(),
                CreatedByGuid = userInfo.GetGUID(),
                CreatedByName = userInfo.GetEmail(),
                AffectedFiles = new List<AffectedProjectFileInfo>()
            };

            var projectFolder = Path.GetDirectoryName(dxpProject.DM_ProjectFullPath());
            // In SelectRevision mode only the active document is reported, preset as locked so
            // that no status query is made and its status string is empty.
            if (string.Equals(compareType, "SelectRevision", StringComparison.OrdinalIgnoreCase))
            {
                var fileStatus = new TVCSStatusSet(TVCSStatus.vcsLocked);
                projectLocalChanges.AffectedFiles.Add(PrepareAffectedFileInfo(projectFolder, activeDocumentFullPath, fileStatus, vcsProject, vcsManager, compareType));
            }
            else
            {
                // Otherwise the project file comes first, then each logical document. Passing the
                // default, unallocated status set makes each file's status come from version
                // control.
                var fileInfo = PrepareAffectedFileInfo(projectFolder, dxpProject.DM_ProjectFullPath(), default, vcsProject, vcsManager, compareType);
                if (fileInfo != null)
                    projectLocalChanges.AffectedFiles.Add(fileInfo);

                for (int i = 0; i < dxpProject.DM_LogicalDocumentCount(); ++i)
                {
                    var docFullPath = IDXPProjectHelper.DM_LogicalDocuments(dxpProject, i)?.DM_FullPath();
                    if (!string.IsNullOrEmpty(docFullPath))
                    {
                        fileInfo = PrepareAffectedFileInfo(projectFolder, docFullPath, default, vcsProject, vcsManager, compareType);
                        if (fileInfo != null)
                            projectLocalChanges.AffectedFiles.Add(fileInfo);
                    }
                }

                // Deleted files get a preset locked-and-deleted status. Paths already listed
                // (case-insensitive) are skipped, so each file appears once.
                var deletedFiles = IVcsManagerHelper.GetDeletedFileList(vcsManager, vcsProject);
                if (deletedFiles != null)
                {
                    var deletedFileStatus = new TVCSStatusSet(TVCSStatus.vcsLocked, TVCSStatus.vcsDeleted);
                    for (int i = 0; i < deletedFiles.GetCount(); ++i)
                    {
                        var fileFullPath = deletedFiles.GetItems(i);
                        if (!string.IsNullOrEmpty(fileFullPath))
                        {
                            fileInfo = PrepareAffectedFileInfo(projectFolder, fileFullPath, deletedFileStatus, vcsProject, vcsManager, compareType);
                            if (fileInfo != null)
                            {
                                if (!projectLocalChanges.AffectedFiles.Any(item => string.Equals(item.Path, fileInfo.Path, StringComparison.OrdinalIgnoreCase)))
                                    projectLocalChanges.AffectedFiles.Add(fileInfo);
                            }
                        }
                    }
                }
            }

            return projectLocalChanges;
        }

        /// <summary>
        /// Returns null for an empty path, a path not starting with the project folder
        /// (case-insensitive), or a status without vcsLocked. Otherwise the first of Added,
        /// Modified and Deleted present sets the label.
        /// </summary>
        private AffectedProjectFileInfo PrepareAffectedFileInfo(string projectFolderPath, string fullFilePath, TVCSStatusSet fileStatus,
                                                                IVcsProject vcsProject, IVcsManager vcsManager, string compareType)
        {
            if (string.IsNullOrEmpty(fullFilePath) || !fullFilePath.StartsWith(projectFolderPath, StringComparison.OrdinalIgnoreCase))
                return null;

            // A preset, allocated status is used as given; an unallocated one triggers a
            // background status query.
            var status = fileStatus.Allocated ? fileStatus : IVcsManagerHelper.BackgroundGetStatus(vcsManager, vcsProject, fullFilePath);
            if (!status.ContainsValue(TVCSStatus.vcsLocked))
                return null;

            if (string.Equals(compareType, "SelectRevision", StringComparison.OrdinalIgnoreCase))
                return CreateAffectedFileInfo(projectFolderPath, fullFilePath, string.Empty);

            // Order matters: a file that is both added and modified is labelled Added.
            if (status.ContainsValue(TVCSStatus.vcsAdded))
                return CreateAffectedFileInfo(projectFolderPath, fullFilePath, "Added");

            if (status.ContainsValue(TVCSStatus.vcsModified))
                return CreateAffectedFileInfo(projectFolderPath, fullFilePath, "Modified");

            if (status.ContainsValue(TVCSStatus.vcsDeleted))
                return CreateAffectedFileInfo(projectFolderPath, fullFilePath, "Deleted");

            return null;
        }

        /// <summary>
        /// Example: folder C:\P and file C:\P\a.SchDoc give the relative path a.SchDoc.
        /// </summary>
        private AffectedProjectFileInfo CreateAffectedFileInfo(string projectFolderPath, string fullFilePath, string status)
        {
            // Note: +1 for projectFolderPath to drop the leading path separator
            return new AffectedProjectFileInfo
            {
                Path = fullFilePath.Substring(projectFolderPath.Length + 1),
                Status = status
            };
        }

        /// <summary>
        /// An unallocated set means up to date. Conflict outranks everything else. Out-of-date with
        /// local edits gives ConflictPrevention, out-of-date alone gives Outdated, and modified
        /// alone gives LocalModification.
        /// </summary>
        private DocumentVcsStatus GetVcsDocumentStatus(TVCSStatusSet vcsStatus)
        {
            if (!vcsStatus.Allocated)
                return DocumentVcsStatus.UpToDate;

            if (vcsStatus.ContainsValue(TVCSStatus.vcsConflict))
                return DocumentVcsStatus.ConflictDetected;

            if (vcsStatus.ContainsValue(TVCSStatus.vcsOutOfDate))
                return vcsStatus.ContainsValue(TVCSStatus.vcsModified)
                    ? DocumentVcsStatus.ConflictPrevention
                    : DocumentVcsStatus.Outdated;

            return vcsStatus.ContainsValue(TVCSStatus.vcsModified)
                ? DocumentVcsStatus.LocalModification
                : DocumentVcsStatus.UpToDate;
        }
    }
}
