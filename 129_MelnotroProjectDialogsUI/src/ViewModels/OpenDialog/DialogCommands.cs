using System;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog
{
    /// <summary>
    /// The open dialog's commands: the project picked is the dialog's result (a local project by
    /// its path; a managed or shared one with its repository and the working copy it opens into)
    /// and the dialog closes; a copy, an external copy and the web viewer are handed to the host.
    /// </summary>
    public class DialogCommands : IDialogCommands
    {
        private readonly IMainDialogService dialogService;
        private readonly IVersionControlProvider versionControlProvider;
        private readonly IProjectService projectService;
        private readonly IRcsMenuManager rcsMenuManager;
        private readonly IActiveConnectionProvider connectionProvider;

        public DialogCommands(IMainDialogService dialogService, IVersionControlProvider versionControlProvider, IProjectService projectService,
            IRcsMenuManager rcsMenuManager, IActiveConnectionProvider connectionProvider)
        {
            this.dialogService = dialogService;
            this.versionControlProvider = versionControlProvider;
            this.projectService = projectService;
            this.rcsMenuManager = rcsMenuManager;
            this.connectionProvider = connectionProvider;
        }

        public void OpenProject(LocalProjectViewModel project) => OpenProject(project.Path);

        public void OpenProject(string projectPath)
        {
            dialogService.Result = new OpeningLocalProject { Path = projectPath };
            dialogService.Close();
        }

        /// <summary>Opens the managed project into its default working copy.</summary>
        public void OpenProject(IManagedProject project)
        {
            var workingCopyDir = versionControlProvider.GetDefaultWorkingCopyDir(project, false, projectService.GetDefaultPathForManagedProject(), out _);
            OpenProject(project, workingCopyDir);
        }

        public void OpenProject(IManagedProject project, string workingCopyDir)
        {
            dialogService.Result = project is SharedProjectViewModel shared
                ? new OpeningSharedProject
                {
                    SubjectGuid = shared.GetSubjectId(),
                    WorkspaceGuid = shared.GetTennantId(),
                    Guid = project.Guid,
                    Name = project.Name,
                    Type = project.ProjectType,
                    WorkingCopyDir = workingCopyDir,
                    RepositoryPath = project.RepositoryPath,
                }
                : new OpeningManagedProject
                {
                    Guid = project.Guid,
                    Name = project.Name,
                    Type = project.ProjectType,
                    WorkingCopyDir = workingCopyDir,
                    RepositoryPath = project.RepositoryPath,
                    VcsDesignVault = versionControlProvider.GetDesignVault(project.RepositoryGuid)
                };
            dialogService.Close();
        }

        /// <summary>Opens the managed project into a working copy the user chooses (nothing when the choice is cancelled).</summary>
        public void OpenProjectToCustomPath(IManagedProject project)
        {
            var folder = projectService.GetDefaultPathForManagedProject();
            if (projectService.RunSelectDirectoryDialog("Choose the folder to open the project into", ref folder))
                OpenProject(project, folder);
        }

        public void OpenProjectInWebViewer(IManagedProject project)
        {
            connectionProvider.OpenUrlByCurrentUser(projectService.GetDesignUrl(project.Guid, project.IsSharedWithMe));
        }

        /// <summary>The host makes a copy of the project (its clone dialog).</summary>
        public void CloneProject(IManagedProject project)
        {
            dialogService.Close();
            rcsMenuManager.SendCommand("WorkspaceManager:CloneProject", $"ManagedProjectGUID={project.Guid}|VaultGUID={connectionProvider.VaultGuid}");
        }

        public void ExternalCloneProject(MenuItem workflowMenuItem, IManagedProject project)
        {
            dialogService.Close();
            rcsMenuManager.SendRcsMenuItemCommand(workflowMenuItem, (project as ProjectViewModel)?.ParamsForExternalClone);
        }
    }
}
