/*
 * Handles commands for SVN database library documents. It enables a checkout command while any of
 * the library's search paths lacks a local working folder, checks out the missing folders, and
 * returns the shared working-folder VCS project for library paths. Existence is decided by
 * IsSvnDbLibWorkingDirectoryExists, which builds the folder path from the configured working
 * folder and a name derived from the search path and repository URL.
 */
using System;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using System.IO;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers
{
    public class VcsSvnDbLibCommandHandler : VcsCommandHandlerBase, IVcsSvnDbLibCommandHandler
    {
        private readonly IVcsPreferences vcsPreferences;
        private readonly IDXPWorkSpace workSpace;
        private readonly ISvnDbLibService vcsSvnDblibService;

        public VcsSvnDbLibCommandHandler(IDXPWorkSpace workSpace,
            IVcsPreferences vcsPreferences, IVcsBackgroundService backgroundService,
            IClient client, IFileSystemService fileSystemService,
            IUIService uiService, INotificationService notificationService,
            ISvnDbLibService vcsSvnDblibService)
            : base(backgroundService, notificationService, client, uiService, fileSystemService)
        {
            this.vcsPreferences = vcsPreferences;
            this.workSpace = workSpace;
            this.vcsSvnDblibService = vcsSvnDblibService;
        }

        /// <summary>
        /// Returns false when the user declines or no SVN provider is configured. Otherwise returns
        /// true, even when nothing needed checking out.
        /// </summary>
        public bool CheckoutSVNDBLIBWorkingFolders(IDXPSVNDatabaseLibDocument svnDbLibDoc)
        {
            if (!UIService.GetUserYesNoConfirmation(Properties.Resource.SvnDbLib_ConfirmCheckoutMessage))
            {
                return false;
            }

            var vcsProvider = vcsPreferences.GetSvnProvider();
            if (vcsProvider == null)
            {
                return false;
            }

            // One project object is reused; its auxiliary and local paths are reset for each
            // missing folder before the silent checkout.
            var newProject = vcsProvider.CreateProject();

            string svnDbLibDocRepositoryUrl = svnDbLibDoc.GetRepositoryURL();
            foreach (var searchPath in vcsSvnDblibService.GetLibrarySearchPath(svnDbLibDoc))
            {
                string workDirPath;
                // A nonempty workDirPath with no existing folder means a checkout is needed. An
                // empty one means no working folder is configured, so nothing is checked out.
                if (!IsSvnDbLibWorkingDirectoryExists(searchPath, svnDbLibDocRepositoryUrl, out workDirPath) && !string.IsNullOrEmpty(workDirPath))
                {
                    newProject.SetAuxProj(searchPath);
                    newProject.SetLocalProj(new Uri(workDirPath).LocalPath);
                    newProject.CheckoutProjectSilently();
                }
            }
            return true;
        }

        /// <summary>
        /// The command stays hidden and disabled unless fewer search paths have an existing folder
        /// than there are search paths. With three paths of which two exist, 2 &lt; 3, so the
        /// command is shown and enabled.
        /// </summary>
        public void SetCheckoutSVNDBLIBWorkingFoldersState(IDXPSVNDatabaseLibDocument svnDbLibDoc, ICommandState state)
        {
            state.Visible = false;
            state.Enabled = false;
            string repositoryUrl = svnDbLibDoc.GetRepositoryURL();
            var searchPaths = vcsSvnDblibService.GetLibrarySearchPath(svnDbLibDoc);

            string workDirPath;
            if (searchPaths.Count(searchPath => IsSvnDbLibWorkingDirectoryExists(searchPath, repositoryUrl, out workDirPath)) < searchPaths.Count())
            {
                state.Visible = true;
                state.Enabled = true;
            }
        }

        /// <summary>
        /// Non-library paths get null. A library project that has no owning project is attached to
        /// the workspace's free documents project.
        /// </summary>
        public IVcsProject SVNDblibDoc_GetSVNDbLibVCSProject(string fullPath)
        {
            if (vcsSvnDblibService.IsSvnDblibPath(fullPath))
            {
                var vcsProject = vcsSvnDblibService.GetWorkingFolderVCSProject();
                if (vcsProject != null && vcsProject.GetProject() == null)
                {
                    vcsProject.SetProject(workSpace.DM_FreeDocumentsProject());
                }
                return vcsProject;
            }
            return null;
        }

        /// <summary>
        /// Returns false with an empty workDirPath when no working folder is configured. Otherwise
        /// the folder counts as present if the directory itself, its .svn subfolder, or a path with
        /// an _svn suffix exists.
        /// </summary>
        private bool IsSvnDbLibWorkingDirectoryExists(string searchPlace, string repositoryUrl, out string workDirPath)
        {
            workDirPath = string.Empty;
            if (string.IsNullOrEmpty(vcsPreferences.SvnDbLibRepositoryWorkingFolder))
            {
                return false;
            }

            var workingDirName = vcsSvnDblibService.SVNDblibDoc_GetWorkingDirectoryNameFromRepositoryPath(searchPlace, repositoryUrl);
            workDirPath = Path.Combine(vcsPreferences.SvnDbLibRepositoryWorkingFolder, workingDirName);
            return FileSystemService.IsDirectoryExists(workDirPath) || FileSystemService.IsDirectoryExists(Path.Combine(workDirPath, ".svn")) || FileSystemService.IsDirectoryExists(Path.Combine(workDirPath + "_svn"));
        }
    }
}
