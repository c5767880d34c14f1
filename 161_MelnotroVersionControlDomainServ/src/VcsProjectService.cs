/*
 * Answers workspace questions for version control: which project owns a document, which VCS
 * project governs a path, what status or repository location a file has, and which server features
 * are available. A path is resolved through the workspace to a design project and then to that
 * project's VCS project, falling back to the focused project; status and location queries pass
 * that VCS project to the background service. Moving a file runs in a fixed order: release file
 * ownership, rename under version control or on disk, update the workspace projects and the server
 * document, reacquire ownership and broadcast, then invalidate the status of both paths.
 * Capability checks combine enterprise vault feature support with licence features from the server
 * manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Models;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using Utils = DXP.Utils;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Every field is injected through the constructor and never reassigned, so the service keeps
    /// no mutable state of its own between calls.
    /// </summary>
    public class VcsProjectService: IVcsProjectService
    {
        /// <summary>
        /// Format name passed to DoFileSave when a moved file is a project rather than a document.
        /// </summary>
        private const string BinarySaveFromat = "Binary";
        private const string GitIgnoreFileName = ".gitignore";
        private const string ConstraintDataFileName = "Constraints.xml";
        /// <summary>
        /// A file with this extension and the same base name as the project file is treated as part
        /// of that project.
        /// </summary>
        private const string PcbVariantsFileExtension = ".PrjPcbVariants";
        private readonly IDXPWorkSpace workSpace;
        private readonly IVcsBackgroundService backgroundService;
        private readonly IFileSystemService fileSystemService;
        private readonly IVcsStatusService vcsStatusService;
        private readonly IClient client;
        private readonly ISvnDbLibService svnDblibService;

        public VcsProjectService(IDXPWorkSpace workSpace, IClient client, IVcsBackgroundService backgroundService, IFileSystemService fileSystemService, IVcsStatusService vcsStatusService, 
            ISvnDbLibService svnDblibService)
        {
            this.workSpace = workSpace;
            this.backgroundService = backgroundService;
            this.fileSystemService = fileSystemService;
            this.vcsStatusService = vcsStatusService;
            this.client = client;
            this.svnDblibService = svnDblibService;
        }

        /// <summary>
        /// Checks run in order and the first match returns true. For example, with project
        /// C:\P\Board.PrjPcb, the document C:\P\Board.prjpcbvariants matches on base name and on
        /// extension (ignoring case), and C:\P\Constraints.xml matches as the constraint file. Any
        /// other file must be found in the workspace project.
        /// </summary>
        public bool IsDocumentInProject(string projectFullPath, string documentPath)
        {
            if (string.IsNullOrEmpty(projectFullPath))
            {
                return false;
            }

            if (FileHelpers.IsSameFile(projectFullPath, documentPath))
            {
                return true;
            }

            // Only the file name is compared, so a .gitignore in any folder counts as part of any
            // non-empty project.
            if (FileHelpers.IsSameFile(Path.GetFileName(documentPath), GitIgnoreFileName))
            {
                return true;
            }

            var projectFileName = Path.GetFileName(projectFullPath);
            var baseDocumentFileName = Path.GetFileNameWithoutExtension(documentPath);
            var baseProjectFileName = Path.GetFileNameWithoutExtension(projectFileName);
            var documentExtension = Path.GetExtension(documentPath);
            // projectFullPath is known to be non-empty here, so its directory is used to build the
            // expected constraint file path.
            var constraintDocumentPath = Path.Combine(Path.GetDirectoryName(projectFullPath), ConstraintDataFileName);
            if (documentExtension != null && FileHelpers.IsSameFile(baseProjectFileName, baseDocumentFileName) && documentExtension.Equals(PcbVariantsFileExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (FileHelpers.IsSameFile(documentPath, constraintDocumentPath))
            {
                return true; // constraints of the project
            }

            // When the given project path names the workspace file, the focused project is looked
            // up instead. A null or relative focused path fails IsPathRooted and leaves the
            // original path in place.
            if (FileHelpers.IsSameFile(workSpace.DM_WorkspaceFileName(), projectFileName))
            {
                var focusedProject = workSpace.DM_FocusedProject()?.DM_ProjectFullPath();
                if (Path.IsPathRooted(focusedProject))
                {
                    projectFullPath = focusedProject;
                }
            }

            // A missing project or a document the project does not contain both give false.
            return workSpace.DM_GetProjectFromPath(projectFullPath)?.DM_GetDocumentFromPath(documentPath) != null;
        }

        public IDXPDocument GetProjectDocument(string projectFullPath, string documentPath)
        {
            return workSpace.DM_GetProjectFromPath(projectFullPath)?.DM_GetDocumentFromPath(documentPath);
        }

        /// <summary>
        /// A path that is not a workspace document is tried as a project path, so passing a project
        /// file returns that project.
        /// </summary>
        public IDXPProject GetDxpProjectOfDocument(string documentPath)
        {
            IDXPDocument dxpDocument = workSpace.DM_GetDocumentFromPath(documentPath);
            if (dxpDocument != null)
            {
                return dxpDocument.DM_Project();
            }

            return workSpace.DM_GetProjectFromPath(documentPath);
        }

        public TVCSStatusSet GetFileStatusForFileInCurrentProject(string fileOrFolderPath)
        {
            return backgroundService.BackgroundGetStatus(GetVcsProjectFromPath(fileOrFolderPath), fileOrFolderPath);
        }

        public string GetCurrentDxpProjectFilePath()
        {
            return workSpace.DM_FocusedProject()?.DM_ProjectFullPath();
        }

        public string GetFileStatusStringInCurrentProject(string fileOrFolderPath)
        {
            var status = GetFileStatusForFileInCurrentProject(fileOrFolderPath);
            return vcsStatusService.GetStatusString(status);
        }

        public string GetLocationInRepositoryInCurrentProject(string filePath)
        {
            return backgroundService.GetLocationInRepository(GetVcsProjectFromPath(filePath), filePath);
        }

        public IVcsProject GetCurrentVcsProject()
        {
            return workSpace.DM_FocusedProject()?.DM_GetVCSProject() as IVcsProject;
        }

        /// <summary>
        /// Throws ArgumentException for a null or empty GUID. Hidden projects are skipped unless
        /// includeHiddenProjects is set, and the GUID match is ordinal and ignores case.
        /// </summary>
        public IEnumerable<IDXPProject> GetOpenProjectsByManagedGuid(string managedProjectGuid, bool includeHiddenProjects)
        {
            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                throw new ArgumentException("managedProjectGuid can not be null or empty string.");
            }
            var list = new List<IDXPProject>();
            for (var i = 0; i < workSpace.DM_ProjectCount(); i++)
            {
                var dxpProject = workSpace.DM_Projects(i);
                if (!includeHiddenProjects && dxpProject.DM_IsHidden())
                {
                    continue;
                }

                if (string.Equals(managedProjectGuid, dxpProject.DM_ManagedProjectGUID(), StringComparison.OrdinalIgnoreCase))
                {
                    list.Add(dxpProject);
                }
            }
            return list;
        }

        public TFileOwnershipWarningLevel GetWarningLevelSave()
        {
            var dxpPreferences = workSpace.DM_Preferences();
            // Without workspace preferences the save warning falls back to the message level.
            return dxpPreferences?.GetFileOwnership_WarningLevelSave() ?? TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message;
        }

        /// <summary>
        /// The VCS project is always the focused one, not one resolved from the path. If the
        /// version control rename fails, the workspace and status cache are left untouched.
        /// </summary>
        public void MoveFile(string oldFullPath, string newFullPath)
        {
            var serverDocument = client.GetDocumentByPath(oldFullPath);
            var vcsProject = GetCurrentVcsProject();
            if (MoveFileAndChangeItInVersionControl(oldFullPath, newFullPath, serverDocument, vcsProject))
            {
                MoveFileInDxpProject(oldFullPath, newFullPath, serverDocument);
                InvalidateVcsProject(vcsProject, oldFullPath, newFullPath);
            }
        }

        /// <summary>
        /// Resolution order: an empty path gives the focused project; a path recognised by the SVN
        /// database library service gives that service's working-folder project; a workspace
        /// document gives its owning project, except that a solution owner is swapped for a project
        /// lookup of the path itself; any other path is looked up as a project. Every miss falls
        /// back to the focused project, and the result is null when that project has no
        /// IVcsProject.
        /// </summary>
        public IVcsProject GetVcsProjectFromPath(string fileOrFolderPath)
        {
            if (string.IsNullOrEmpty(fileOrFolderPath))
            {
                return GetCurrentVcsProject();
            }

            if (svnDblibService.IsSvnDblibPath(fileOrFolderPath))
            {
                return svnDblibService.GetWorkingFolderVCSProject();
            }

            IDXPProject dxpProject = null;
            var dxpDocument = workSpace.DM_GetDocumentFromPath(fileOrFolderPath);
            if (dxpDocument != null)
            {
                dxpProject = dxpDocument.DM_Project();
                if (dxpProject != null && dxpProject.DM_IsSolution())
                {
                    dxpProject = workSpace.DM_GetProjectFromPath(fileOrFolderPath);
                }
            }
            else
            {
                dxpProject = workSpace.DM_GetProjectFromPath(fileOrFolderPath);
            }

            dxpProject = dxpProject ?? workSpace.DM_FocusedProject();
            return dxpProject?.DM_GetVCSProject() as IVcsProject;
        }

        /// <summary>
        /// Both the old and the new path are invalidated so the background service rereads status
        /// for the vanished source and the new target.
        /// </summary>
        private void InvalidateVcsProject(IVcsProject vcsProject, string oldFullPath, string newFullPath)
        {
            if (vcsProject != null)
            {
                var modifiedFiles = new VcsFileNames();
                modifiedFiles.Add(oldFullPath);
                modifiedFiles.Add(newFullPath);
                backgroundService.Invalidate(vcsProject, modifiedFiles);
            }
        }

        /// <summary>
        /// Ownership is released first so the file can be renamed. Version control renames the file
        /// only when its status set contains the default TVCSStatus value; otherwise, or when there
        /// is no VCS project, the file is moved on disk. True means the file was moved.
        /// </summary>
        private bool MoveFileAndChangeItInVersionControl(string fullPath, string newFullPath, IServerDocument serverDocument, IVcsProject vcsProject)
        {
            serverDocument?.ReleaseFileOwnership();

            if (vcsProject != null)
            {
                var status = backgroundService.BackgroundGetStatus(vcsProject, fullPath);
                if (status.GetValues().Contains(default(TVCSStatus)))
                {
                    // A zero return counts as success. Any other value re-acquires ownership so
                    // the document is not left released, and stops MoveFile from touching the
                    // workspace.
                    if (vcsProject.Rename(fullPath, newFullPath) == 0)
                    {
                        return true;
                    }

                    serverDocument?.AcquireFileOwnership();
                    return false;
                }
            }

            fileSystemService.FileMove(fullPath, newFullPath);
            return true;
        }

        /// <summary>
        /// A path that is a workspace document is updated in every project that lists it. A path
        /// that is a project file is renamed through its server document and saved under the new
        /// name, and the earlier modified date is restored after the save. Ownership and the
        /// broadcast follow in both cases, provided a server document exists.
        /// </summary>
        private void MoveFileInDxpProject(string oldFullPath, string newFullPath, IServerDocument serverDocument)
        {
            //rename document on file system and sources
            var dxpDocument = workSpace.DM_GetDocumentFromPath(oldFullPath);
            if (dxpDocument != null)
            {
                UpdateDxpProject(serverDocument, oldFullPath, newFullPath);
            }
            else
            {
                var dxpProject = workSpace.DM_GetProjectFromPath(oldFullPath);
                if (dxpProject != null && serverDocument != null)
                {
                    var prevDate = serverDocument.GetFileModifiedDate();

                    serverDocument.SetFileName(newFullPath);
                    serverDocument.DoFileSave(BinarySaveFromat);
                    serverDocument.SetFileModifiedDate(prevDate);

                    dxpProject.DM_RefreshInWorkspaceForm();
                }
            }
            if (serverDocument != null)
            {
                serverDocument.AcquireFileOwnership();
                client.BroadcastNotification(new DocumentNotification(300, serverDocument, null));
            }
        }

        /// <summary>
        /// The free-documents project is skipped. Every other project containing the old path has
        /// that source swapped for the new one and is refreshed, so one document shared by several
        /// projects is renamed in all of them.
        /// </summary>
        private void UpdateDxpProject(IServerDocument serverDocument, string oldFullPath, string newFullPath)
        {
            if (serverDocument != null)
            {
                // The modified date is read before SetFileName and written back afterwards so the
                // rename alone does not alter it.
                var prevDate = serverDocument.GetFileModifiedDate();
                serverDocument.SetFileName(newFullPath);
                serverDocument.SetFileModifiedDate(prevDate);
            }
            for (int i = 0; i < workSpace.DM_ProjectCount(); ++i)
            {
                var project = workSpace.DM_Projects(i);
                if (project != workSpace.DM_FreeDocumentsProject() && project.DM_GetDocumentFromPath(oldFullPath) != null)
                {
                    project.DM_RemoveSourceDocument(oldFullPath);
                    project.DM_AddSourceDocument(newFullPath);
                    project.DM_RefreshInWorkspaceForm();
                }
            }
        }
        /// <summary>
        /// Compares the path with the focused project's folder, not with the folder of any project
        /// that contains the path.
        /// </summary>
        public bool IsProjectFolder(string path)
        {
            return FileHelpers.IsSameFolder(Path.GetDirectoryName(GetCurrentDxpProjectFilePath()), path);
        }

        /// <summary>
        /// The result always holds an entry for projectPath itself, keyed by an empty string when
        /// it is null; a null or empty path gives a single entry with a null folder. For a project
        /// under version control, each logical or generated document whose path is itself a
        /// workspace project adds that project and its folder once.
        /// </summary>
        public IReadOnlyCollection<IVcsProjectInfo> GetProjectRootFolders(string projectPath)
        {
            var dictionary = new Dictionary<string, IVcsProjectInfo>
            {
                {projectPath ?? string.Empty, new VcsProjectInfo() { ProjectFullPath = projectPath, ProjectFolder = string.IsNullOrEmpty(projectPath) ? null : Path.GetDirectoryName(projectPath)}}
            };

            if (string.IsNullOrEmpty(projectPath))
            {
                return dictionary.Values.ToList();
            }

            var dxpProject = workSpace.DM_GetProjectFromPath(projectPath);
            // If project autmoatically closed after it was added to the solution but during current operation, return empty dictionary.
            if (dxpProject == null)
            {
                return dictionary.Values.ToList();
            }
            var projectVcs = dxpProject.DM_GetVCSProject() as IVcsProject;
            if (projectVcs == null)
            {
                // If there are no VCS project (project is not opened from repository), then there are no VCS changes for this project, and we do not have to refresh its status
                return dictionary.Values.ToList();
            }
            // Both sequences are lazy and are read only inside the loop below, through the
            // project's indexed accessors.
            IEnumerable<IDXPDocument> documents = Enumerable.Range(0, dxpProject.DM_LogicalDocumentCount()).Select(i => dxpProject.DM_LogicalDocuments(i));
            IEnumerable<IDXPDocument> generatedDocuments = Enumerable.Range(0, dxpProject.DM_GeneratedDocumentCount()).Select(i => dxpProject.DM_GeneratedDocuments(i));
            var dxpWorkspace = GlobalVars.DXPWorkSpace;
            foreach (var dxpDocument in documents.Concat(generatedDocuments))
            {
                var project = dxpWorkspace.DM_GetProjectFromPath(dxpDocument.DM_FullPath());
                // The Keys.Contains check keeps each project path at most once, including the
                // starting project when one of its documents resolves back to it.
                if (project != null && !dictionary.Keys.Contains(project.DM_ProjectFullPath()))
                {
                    var projectFullPath = project.DM_ProjectFullPath();
                    dictionary.Add(projectFullPath, new VcsProjectInfo() { ProjectFullPath = projectFullPath, ProjectFolder = Path.GetDirectoryName(projectFullPath) });
                }
            }
            return dictionary.Values.ToList();
        }

        /// <summary>
        /// Requires, in order, a focused project connected to a project server, the
        /// LightWeightTasksSupport vault feature and the Melnotro_AFS_Tasks_Basic licence. Any
        /// missing piece, including null allowed features, gives false.
        /// </summary>
        public bool IsTasksSupported()
        {
            var dxpProject = workSpace.DM_FocusedProject();
            if (dxpProject == null || !Utils.IsConnectedToProjectServer(dxpProject))
            {
                return false;
            }

            // Vault support feature: Is enterprise server supports feature Light WeigtTask ?
            if (!IsVaultFeatureSupported("LightWeightTasksSupport"))
            {
                return false;
            }

            var userInfo = Edms.GetDxpServerManager().GetUserInfo();
            var features = userInfo?.GetAllowedFeatures();
            if (features == null)
            {
                return false;
            }
            return LicenseFeatureCheck.IsFeatureEnabled(features.GetCount().GetEnumerable(features.GetItem), "Melnotro_AFS_Tasks_Basic");
        }

        #region CAPS

        /// <summary>
        /// Each compare capability needs the general compare support (vault feature plus the base
        /// compare-local-changes licence) and, in addition, its own document-type licence feature.
        /// </summary>
        public bool IsSchCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed("Melnotro_AFS_CompareSCH");
        }

        public bool IsPcbCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed("Melnotro_AFS_ComparePCB");
        }

        public bool IsBomCompareLocalChangesSupported()
        {
            return IsCompareLocalChangesSupported() && IsServerLicenseFeatureAllowed("Melnotro_AFS_CompareLocalChanges_BOM");
        }

        private bool IsCompareLocalChangesSupported()
        {
            return IsVaultFeatureSupported("LocalChangesCompareSupport") && IsServerLicenseFeatureAllowed("Melnotro_AFS_CompareLocalChanges");
        }

        /// <summary>
        /// A missing server manager, enterprise vault or user details makes the feature count as
        /// not allowed.
        /// </summary>
        private bool IsServerLicenseFeatureAllowed(string featureName)
        {
            var enterpriseVault = Edms.GetDxpServerManager()?.GetEnterpriseVault();
            return enterpriseVault?.GetUserDetails()?.IsSuffixedFeatureAllowed(featureName) ?? false;
        }

        /// <summary>
        /// Returns false when the server manager or enterprise vault is unavailable.
        /// </summary>
        private bool IsVaultFeatureSupported(string featureName)
        {
            var enterpriseVault = Edms.GetDxpServerManager()?.GetEnterpriseVault();
            return enterpriseVault?.IsFeatureSupported(featureName) ?? false;
        }

        #endregion
    }
}
