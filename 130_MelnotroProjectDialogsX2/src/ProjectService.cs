/*
 * Adapts the host's workspace, server-manager and product-feature globals to the dialogs'
 * IProjectService, and most members forward one query to one host call. The default folder for
 * managed projects is computed once, on first request, and then reused. Previews and project
 * packages are written to the temp folder, and the caller gets back the path. Converting a project
 * to VCS disables online sync, seeds the version-control metadata folder from a temporary
 * checkout, adds the folder to VCS and then asks the host to refresh. Host commands travel as a
 * command name plus a parameter-list string through the client's IProcessLauncher.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.Sdk.DxpAppServer;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_Workspace;
using Rt_EDesignData;
using Rt_EDMS;
using ProjectType = Melnotro.ProjectDialogs.Interfaces.Enums.ProjectType;

namespace Melnotro.ProjectDialogs.X2
{
    public class ProjectService : IProjectService
    {
        /// <summary>
        /// Pixel size of the PNG preview requested from PreviewGenerator. Both sides are 500, so
        /// the preview is square.
        /// </summary>
        private const int PreviewWidth = 500;
        private const int PreviewHeight = 500;
        private readonly IPreferenceService preferenceService;
        private readonly IActiveConnectionProvider connectionProvider;
        private readonly IProjectTypeMapper projectTypeMapper;
        /// <summary>
        /// Wrapped in Lazy so the server is queried on the first GetDefaultPathForManagedProject
        /// call rather than in the constructor. Whatever that first call returns, including an
        /// empty string, is reused for the lifetime of this instance.
        /// </summary>
        private readonly Lazy<string> defaultPathForManagedProject;
        private readonly IVersionControlProvider versionControlProvider;

        /// <summary>
        /// Template name given to placeholders from CreateDefault, which carry no link and no
        /// parameters.
        /// </summary>
        private const string DefaultTemplateName = "<Empty>";

        public ProjectService(IPreferenceService preferenceService,
                              IActiveConnectionProvider connectionProvider,
                              IProjectTypeMapper projectTypeMapper,
                              IVersionControlProvider versionControlProvider)
        {
            this.preferenceService = preferenceService;
            this.connectionProvider = connectionProvider;
            this.projectTypeMapper = projectTypeMapper;
            this.versionControlProvider = versionControlProvider;
            // The constructor itself makes no host calls; only this path lookup would, and it is
            // deferred.
            defaultPathForManagedProject = new Lazy<string>(LoadDefaultPathForManagedProject);
        }

        public bool IsSupportConstraintManager()
        {
            return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsConstraintManagerAvailable();
        }


        /// <summary>
        /// Looked up on every access, not cached. It throws a plain Exception when the client does
        /// not implement IProcessLauncher, so any method that sends a message fails at the send.
        /// </summary>
        private IProcessLauncher ProcessLauncher =>
            DXP.GlobalVars.Client as IProcessLauncher ?? throw new Exception("IProcessLauncher is not available");

        public bool IsSupportMelnotro365()
        {
            return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().Melnotro365();
        }

        public bool IsWorkspaceAccountLicenseAvailable()
        {
            return EDP.Utils.GetAFSManager().IsWorkspaceAccountLicenseAvailable();
        }

        public bool IsWorkspaceLoaded()
        {
            return EDP.Utils.GetAFSManager().GetIsWorkspacesLoaded();
        }

        public bool IsManagedProjectCreationTakenOver()
        {
            return EDP.GlobalVars.WorkspaceHelper.IsManagedProjectCreationTakenOver();
        }

        public bool IsConstraintManagerLicenseAvailable()
        {
            // True only when a WorkspaceManager module exists, implements IServerSecurity and
            // reports the technology set. Any missing piece yields false rather than an exception.
            return DXP.GlobalVars.Client.GetServerModuleByName("WorkspaceManager") is RT_ClientServerInterface
                           .IServerSecurity serverSecurity &&
                   serverSecurity.IsTechnologySetSupported("Melnotro_Designer_Constraint_Manager");
        }

        public bool IsSupportedProjectType(ProjectType type)
        {
            bool supported;
            // A type must pass its feature check and must also not be view-only. For example,
            // Harness with HarnessDesignAvailable true and HarnessDesignViewOnly true gives false.
            // Every other type is always true, because IsViewOnlyProjectType returns false for it.
            switch (type)
            {
                case ProjectType.SystemDesign:
                    supported = EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign();
                    break;
                case ProjectType.Harness:
                    supported = EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable();
                    break;
                default:
                    supported = true;
                    break;
            }

            return supported && !IsViewOnlyProjectType(type);
        }

        /// <summary>
        /// Only SystemDesign and Harness can be view-only; every other type returns false.
        /// </summary>
        public bool IsViewOnlyProjectType(ProjectType type) =>
            type switch
            {
                ProjectType.SystemDesign => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().SystemLevelDesignViewOnly(),
                ProjectType.Harness => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignViewOnly(),
                _ => false
            };

        public ProjectTemplate[] GetProjectTemplates(TTemplateSource templateSource)
        {
            // Null when the workspace or its preferences are absent.
            var workspaceSource = EDP.GlobalVars.EDPWorkspace?.DM_Preferences()?.GetTemplateSource();
            // workspaceSource is a nullable enum. The enum's default value places no restriction,
            // and a specific source admits only requests for that same source. A null value
            // differs from the default and from any argument, so when there is no workspace or no
            // preferences the result is empty.
            if (workspaceSource != default(TTemplateSource) && workspaceSource != templateSource)
            {
                return Array.Empty<ProjectTemplate>();
            }

            // Each template's SubKind string fills Kind and, through the mapper, ProjectType, so
            // the two fields always agree.
            return EDP.GlobalVars.WorkspaceHelper.GetTemplateManager()
                      .GetTemplateList(templateSource, TTemplateKind.tkProject, false)
                      .GetEnumerable<ITemplateInfo>()
                      .Select(t => new ProjectTemplate
                      {
                          Kind = t.SubKind(),
                          ProjectLink = t.Link(),
                          TemplateName = t.DisplayName(),
                          ProjectType = projectTypeMapper.ToEnum(t.SubKind()),
                          TemplateParameters = t.GetParameters()
                      }).ToArray();
        }

        /// <summary>
        /// Kind is the mapper's string for the type, the reverse of GetProjectTemplates, where
        /// ProjectType is derived from Kind.
        /// </summary>
        public ProjectTemplate CreateDefault(ProjectType type)
            => new ProjectTemplate
            {
                ProjectType = type,
                TemplateName = DefaultTemplateName,
                Kind = projectTypeMapper.ToString(type),
            };

        public string GetDefaultProjectPath()
        {
            return EDP.GlobalVars.EDPWorkspace.DM_Preferences().GetDefaultDocumentPath();
        }

        public string GetProjectPath()
        {
            // A non-empty LocalStorage preference overrides the workspace default document path; a
            // null or empty value falls back to it.
            return string.IsNullOrEmpty(preferenceService.LocalStorage)
                ? GetDefaultProjectPath()
                : preferenceService.LocalStorage;
        }

        /// <summary>
        /// Returns null when the server manager, the share or discovery service, or the session is
        /// unavailable. Shared designs use the portal session handle, while the user's own projects
        /// use the server manager's session ID.
        /// </summary>
        public string GetDesignUrl(string managedProjectGuid, bool isSharedWithMe)
        {
            string url;
            if (isSharedWithMe)
            {
                var shareManager = DXP.Edms.GetDxpServerManager()?.GetShareManager();
                var sessionID = DXP.GlobalVars.Portal.SessionHandle();
                if (shareManager == null || string.IsNullOrEmpty(sessionID))
                {
                    return null;
                }

                // Failures arrive as out strings, not exceptions. They are only logged as a
                // warning, and the URL is still built from whatever subjectGuid came back.
                var subjectGuid = shareManager.GetSubjectGUIDByOriginalGUIDWithError(sessionID, managedProjectGuid,
                                                                                     out var errMessage,
                                                                                     out var errCode);
                Logger.WarnIf(!(string.IsNullOrEmpty(errMessage) && string.IsNullOrEmpty(errCode)),
                              $"Error on get SubjectGUID. {errMessage} : {errCode}");
                // The "{0}" placeholder in the service URL template is replaced with the subject
                // GUID. A template without the placeholder is returned unchanged.
                url = DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl("A365SharedDesigns").Replace("{0}", subjectGuid);
            }
            else
            {
                var discoveryManager = DXP.Edms.GetDxpServerManager()?.GetDiscoveryService();
                var sessionId = DXP.Edms.GetDxpServerManager()?.GetSessionID();
                if (discoveryManager == null || string.IsNullOrEmpty(sessionId))
                {
                    return null;
                }
                // The out message values are discarded; the URL is returned as the service
                // produced it.
                url = discoveryManager.GenerateServiceUrlEx(sessionId, "PROJECTSUIDETAIL", managedProjectGuid, false, 
                                                            0, out var message, out var messageLanguage);
            }
            
            return url;
        }

        public bool IsNewProjectSearchSupported()
        {
            return connectionProvider.GetIsExtendedProjectSearchSupported();
        }

        public string GetDefaultPathForManagedProject()
        {
            return defaultPathForManagedProject.Value;
        }

        /// <summary>
        /// Returns true only when the host folder browser is confirmed and yields a non-empty
        /// relative path. In that case choosedFolder is that path and subFolderCount comes from the
        /// chosen folder. Every other outcome returns false with null and 0.
        /// </summary>
        public bool BrowseServerFolder(string focusFolder, out string choosedFolder, out int subFolderCount)
        {
            subFolderCount = 0;
            choosedFolder = null;
            IEDMS_Vault enterpriseVault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
            IEDesignData_GUIActions guiActions = (DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface)?.GetGUIActions();
            IULB_Folder resultedFolder = null;
            string nodeRelativePath = null;
            if (enterpriseVault != null && guiActions != null)
            {
                // Turns the backslash path into the GUID of its deepest existing folder, so the
                // browser opens as close to that folder as the vault allows.
                string focusedFolderGuid = GetLastFolderGuidFromPath(focusFolder);
                if (guiActions.BrowseFolders(enterpriseVault, focusedFolderGuid, string.Empty, null,
                                       ref resultedFolder, ref nodeRelativePath, "7676A6A2-E325-4EA2-A627-200B29ED7DB5"))
                {
                    if (!string.IsNullOrEmpty(nodeRelativePath))
                    {
                        subFolderCount = resultedFolder.GetSubFolderCount();
                        choosedFolder = nodeRelativePath;
                        return true;
                    }
                }
            }
            return false;
        }

        public bool CheckProjectLifecycleDefinition()
        {
            return EDP.GlobalVars.WorkspaceHelper.CheckProjectLifecycleDefinition();
        }

        public bool CheckProjectRevisionScheme()
        {
            return EDP.GlobalVars.WorkspaceHelper.CheckProjectRevisionScheme();
        }

        public bool RunSelectDirectoryDialog(string argCaption, ref string argDirectory)
        {
            return EDP.GlobalVars.WorkspaceHelper.ChooseDirectoryDialog(argCaption, ref argDirectory);
        }

        public bool IsForbiddenName(string name, out string message)
        {
            return EDP.GlobalVars.WorkspaceHelper.IsForbiddenName(name, out message);
        }

        public bool IsForbiddenManagedProjectPath(string name, out string message)
        {
            return EDP.GlobalVars.WorkspaceHelper.IsForbiddenManagedProjectPath(name, out message, true, false);
        }

        public bool SimpleSyncSupport => connectionProvider.GetIsSimpleSyncSupported();

        public string PackProject(string projectPath)
        {
            var serverSettings = new ProjectPackagerConfig();
            // The archive goes directly into the temp folder under a timestamped name (see
            // ArchiveFileName), and the returned path belongs to the caller.
            var file = Path.Combine(Path.GetTempPath(), ArchiveFileName(projectPath));
            serverSettings.SetArchiveFileName(file);
            // The host writes the package to the file name set on the config just above.
            EDP.GlobalVars.EDPWorkspace.DM_CreateProjectPackage(projectPath, serverSettings);
            return file;
        }

        /// <summary>
        /// Returns an empty string for an empty path, an unknown project, a project with no PCB or
        /// SCH document, or a failed render. Otherwise it returns the path of a new PNG in the temp
        /// folder.
        /// </summary>
        public string GenerateProjectPreview(string projectPath)
        {
            if (string.IsNullOrEmpty(projectPath))
            {
                return string.Empty;
            }

            string documentPath = FindProjectPreviewDocument(projectPath);
            if (string.IsNullOrEmpty(documentPath))
            {
                return string.Empty;
            }

            // A GUID file name keeps repeated previews of the same project from overwriting each
            // other.
            string previewPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + ".png";
            Size previewSize = new Size(PreviewWidth, PreviewHeight);

            return PreviewGenerator.Execute(documentPath, previewPath, previewSize) ? previewPath : string.Empty;
        }

        public void ConvertToManagedProjectSilent(
            string projectFullPath,
            string projectName,
            string repositoryName,
            string projectRepositoryPath,
            string vaultFolder,
            string description,
            bool useSimpleSync)
        {
            // The conversion runs inside the WorkspaceManager command handler; this method only
            // packs the arguments as string parameters and sends them. Booleans are encoded as the
            // literal strings True and False.
            var paramList = new EDP.ParameterList();

            paramList.AddParameter("Silent", "True");
            paramList.AddParameter("ProjectName", projectName);
            paramList.AddParameter("ProjectFullPath", projectFullPath);
            paramList.AddParameter("VaultFolder", vaultFolder);
            paramList.AddParameter("RepositoryName", repositoryName);
            paramList.AddParameter("ProjectRepositoryPath", projectRepositoryPath);
            paramList.AddParameter("Description", description);
            paramList.AddParameter("UseSimpleSync", useSimpleSync ? "True" : "False");

            var paramString = paramList.ToString();
            var paramListBuilder = new StringBuilder(paramString);
            // The parameter string's length is passed alongside the builder that holds it.
            ProcessLauncher.SendMessage(new StringBuilder("WorkspaceManager:ConvertToManagedObject"), paramListBuilder,
                                        paramString.Length, null);
        }

        public bool IsSimpleSyncEnabledProject(string projectPath)
        {
            // False when the path does not resolve to a project, as well as when online sync is
            // inactive.
            return projectPath.GetProjectFromPath()?.DM_GetIsActiveOnlineSynchronization() == true;
        }
        
        /// <summary>
        /// Returns false only when no design vault matches the repository GUID, or when the
        /// provider gives an empty metadata folder name. It returns true in every other case,
        /// including when the project already has a VCS project, when online sync stays on, or when
        /// the provider lacks VcsProvider2, and in those cases nothing is added.
        /// </summary>
        public bool ConvertToVcsProject(string projectPath, string repositoryPath, string repositoryGuid)
        {
            var project = projectPath.GetProjectFromPath();
            if (project.DM_GetIsActiveOnlineSynchronization())
            {
                // Sync is disabled first so the check below sees it as off. If the flag stays set,
                // the whole conversion block is skipped.
                project.DM_DisableOnlineSynchronization(true);
            }

            if (project.DM_GetVCSProject() == null && !project.DM_GetIsActiveOnlineSynchronization())
            {
                var localVault = versionControlProvider.GetDesignVault(repositoryGuid);
                if (localVault == null)
                {
                    return false;
                }
                
                var serverProvider = localVault.GetProvider();

                // Only providers that advertise the VcsProvider2 service go on to the metadata and
                // add steps.
                var hasv02 = serverProvider is ISupportService s && s.SupportsService("VcsProvider2");

                // project has to be checked-out locally to be import to vcs.
                if (hasv02)
                {
                    var metadataFolder = serverProvider.GetHardInterfaceByDispatch<IVcsProvider2>().GetMetadataPath();

                    if (string.IsNullOrEmpty(metadataFolder))
                    {
                        return false;
                    }

                    // The metadata folder is expected next to the project file, under the name the
                    // provider reports.
                    var str = Path.Combine(Path.GetDirectoryName(projectPath), metadataFolder);

                    if (!Directory.Exists(str))
                    {
                        // Metadata is obtained by checking out the repository path into a fresh
                        // temp folder and copying its metadata folder beside the project. The
                        // finally block deletes the temp folder even if the checkout throws. If
                        // the checkout yields no metadata, nothing is copied and the add below
                        // still runs.
                        var tempDir = CreateUniqueTempDirectory();
                        try
                        {
                            versionControlProvider.TryCheckoutProjectNoUI(localVault, tempDir, repositoryPath, string.Empty, -1);
                            string text = Path.Combine(tempDir, metadataFolder);
                            if (Directory.Exists(text))
                            {
                                Melnotro.Sdk.DxpAppServer.Utils.DirectoryCopy(text, str);
                            }
                        }
                        finally
                        {
                            if (Directory.Exists(tempDir))
                            {
                                DeleteDirectory(tempDir, true);
                            }
                        }
                    }

                    // Runs whether the metadata folder already existed or was just copied in.
                    versionControlProvider.AddProjectFolderToVCSNoUI(null, localVault, projectPath, repositoryPath, string.Empty);

                    // Sent after the add so the host reloads the focused project's version-control
                    // state.
                    SendRefreshVCSProjectCommand();
                }
            }

            return true;
        }

        public bool TryGetSeparateVcsProjectPath(string projectPath, out string repositoryName, out string repositoryRootPath, out string projectRelativePath)
        {
            return EDP.GlobalVars.WorkspaceHelper.TryGetSeparateVCSProjectPath(
                       projectPath,
                       out repositoryName,
                       out repositoryRootPath,
                       out projectRelativePath);
        }

        private void SendRefreshVCSProjectCommand()
        {
            // Asks the VersionControl process to refresh the focused project, using the same
            // name-plus-parameter-list message format as the silent conversion.
            var paramList = new EDP.ParameterList();

            paramList.AddParameter("ObjectKind", "FocusedProject");
            paramList.AddParameter("Action", "RefreshProject");

            var paramString = paramList.ToString();
            var paramListBuilder = new StringBuilder(paramString);
            ProcessLauncher.SendMessage(new StringBuilder("VersionControl:VersionControl"), paramListBuilder,
                                        paramString.Length, null);
        }

        public string CreateUniqueTempDirectory()
        {
            // A GUID-named folder under temp, created empty. The absolute path is returned, and
            // ConvertToVcsProject removes it with DeleteDirectory.
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString()));
            System.IO.Directory.CreateDirectory(fullPath);
            return fullPath;
        }

        private string ArchiveFileName(string projectPath)
        {
            var projectName = Path.GetFileNameWithoutExtension(projectPath);
            var now = DateTime.Now;
            // Format is name_year-month-day hourminutesecond.zip, with no zero padding. For
            // example, 9:05:07 gives the suffix 957.
            return $"{projectName}_{now.Year}-{now.Month}-{now.Day} {now.Hour}{now.Minute}{now.Second}.zip";
        }

        /// <summary>
        /// Walks the components from the root, looking each one up by HRID under the previous
        /// folder's GUID, with an empty GUID for the root. It stops at the first missing component.
        /// For example, "Projects\Team\Missing" returns Team's GUID, and a missing first component
        /// returns an empty string.
        /// </summary>
        private string GetLastFolderGuidFromPath(string serverFolder)
        {
            IEDMS_Vault enterpriseVault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
            if (string.IsNullOrEmpty(serverFolder) || enterpriseVault == null)
                return string.Empty;
            // Backslash is the only separator, and empty components are looked up like any other
            // name.
            var pathArr = serverFolder?.Split('\\');
            var lastFolderGuid = string.Empty;
            foreach (var folderName in pathArr)
            {
                var foundFolder = enterpriseVault.FolderByHRID(folderName, lastFolderGuid);
                if (foundFolder == null)
                {
                    break;
                }
                lastFolderGuid = foundFolder.GetGUID();
            }
            return lastFolderGuid;
        }

        /// <summary>
        /// Returns an empty string when the server manager, its user info or the vault is missing,
        /// or when reading the cached setting throws or yields null. It returns the fixed name
        /// "Projects" when the vault lacks the conversion feature. The result is cached by the Lazy
        /// field.
        /// </summary>
        private string LoadDefaultPathForManagedProject()
        {
            var vault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
            if (EDP.Utils.GetDXPServerManager() == null 
             || EDP.Utils.GetDXPServerManager()?.GetUserInfo() == null 
             || vault == null)
            {
                return string.Empty;
            }
            if (!vault.IsFeatureSupported("ConvertVCSProjectToManagedSupport"))
            {
                return "Projects";
            }
            try
            {
                return EDP.Utils.GetDXPServerManager()
                              .GetCachedSetting("Projects.VaultFolderDefaultPath") ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private string FindProjectPreviewDocument(string projectPath)
        {
            if (string.IsNullOrEmpty(projectPath))
            {
                return string.Empty;
            }

            IProject project = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(projectPath);
            if (project == null)
            {
                return string.Empty;
            }

            // A PCB document is preferred; a schematic is used only when the project has no PCB.
            string documentPath = FindProjectDocumentByKind(project, "PCB");
            if (string.IsNullOrEmpty(documentPath))
            {
                documentPath = FindProjectDocumentByKind(project, "SCH");
            }

            return documentPath;
        }

        private string FindProjectDocumentByKind(IProject project, string documentKind)
        {
            // Returns the full path of the first logical document whose kind matches without
            // regard to case. Null entries are skipped, and an empty string is returned when
            // nothing matches.
            for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                IDocument document = project.DM_LogicalDocuments(i);
                if (document == null)
                {
                    continue;
                }

                if (string.Equals(document.DM_DocumentKind(), documentKind, StringComparison.OrdinalIgnoreCase))
                {
                    return document.DM_FullPath();
                }
            }

            return string.Empty;
        }

        public void DeleteDirectory(string targetDir, bool recursive)
        {
            // Attributes such as read-only are cleared on the folder and on every file before
            // deletion, because File.Delete throws on read-only files.
            File.SetAttributes(targetDir, FileAttributes.Normal);

            string[] files = Directory.GetFiles(targetDir);
            string[] dirs = Directory.GetDirectories(targetDir);

            foreach (var file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (var dir in dirs)
            {
                // Recurses depth-first, so each subfolder is emptied and removed before its
                // parent's Directory.Delete runs.
                DeleteDirectory(dir, recursive);
            }

            Directory.Delete(targetDir, recursive);
        }
    }
}
