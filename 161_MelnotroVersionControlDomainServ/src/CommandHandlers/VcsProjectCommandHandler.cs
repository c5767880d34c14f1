using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Vcs.Common.Classes;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.DomainServices.Properties;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

/// <summary>
/// The version-control commands on a whole project: check out, add to a repository, update, revert
/// to a revision, commit and refresh. After each, the statuses cached under the project's folder are
/// dropped so they are asked of the provider again.
/// </summary>
public class VcsProjectCommandHandler : VcsCommandHandlerBase, IVcsProjectCommandHandler
{
    private readonly IVcsProviderManager providerManager;
    private readonly IDXPWorkSpace workspace;

    public VcsProjectCommandHandler(IVcsProviderManager providerManager, IDXPWorkSpace workspace, IUIService uiService,
        IFileSystemService fileSystemService, IClient client, INotificationService notificationService, IVcsBackgroundService backgroundService)
        : base(backgroundService, notificationService, client, uiService, fileSystemService)
    {
        this.providerManager = providerManager;
        this.workspace = workspace;
    }

    /// <summary>The providers read their options again once the preferences page has written them.</summary>
    public void Reinitialize() => providerManager.ReloadOptions();

    /// <summary>
    /// Checks out what the user picks in the checkout dialog; returns the provider's error, empty
    /// when it succeeded or the dialog was cancelled.
    /// </summary>
    public string CheckoutProject()
    {
        var data = UIService.CollectCheckoutData();
        if (data?.Vault?.GetProvider()?.CreateProject() is not AbstractVcsProject project)
        {
            return string.Empty;
        }

        var error = project.CheckoutProject(data.Vault, data.PathWithinVault ?? string.Empty, data.CheckoutPath, string.Empty);
        if (!string.IsNullOrEmpty(error))
        {
            UIService.ShowError(error);
            return error;
        }

        BackgroundService.InvalidateDirectoryTree(data.CheckoutPath);
        return string.Empty;
    }

    /// <summary>
    /// Checks out the repository path into the local folder without dialogs; true when the provider
    /// reports no error. A revision above zero is then taken (the SVN revision number).
    /// </summary>
    public bool CheckoutProject_NoUI(IVcsDesignVault designVault, string localPath, string path, string relPath, int revisionID)
    {
        if (designVault?.GetProvider()?.CreateProject() is not AbstractVcsProject project
            || !string.IsNullOrEmpty(project.CheckoutProject(designVault, path, localPath, relPath ?? string.Empty)))
        {
            return false;
        }

        BackgroundService.InvalidateDirectoryTree(localPath);
        return revisionID <= 0 || string.IsNullOrEmpty(project.RevertToRevision(revisionID.ToString()));
    }

    // The members that throw are the interface's that nothing in this version calls.
    public bool CheckoutProject_NoUI(IVcsDesignVault designVault, string subjectGuid, string serverGuid, string localPath, string path, string relPath, int revisionID, bool needLoadHistory = true) =>
        throw new NotSupportedException();

    /// <summary>The provider's project for the workspace project, read from the project's file.</summary>
    public IVcsProject CreateProject(IVcsProvider provider, IDXPProject project)
    {
        var vcsProject = provider?.CreateProject();
        if (vcsProject != null && project != null)
        {
            vcsProject.SetProject(project);
            vcsProject.LoadFromFile(project.DM_ProjectFullPath());
        }

        return vcsProject;
    }

    public IVcsProject GetVcsProjectFromPath(string path) => throw new NotSupportedException();

    /// <summary>
    /// Imports the project into the repository: the one given, else the one the user picks (with the
    /// path in it); a provider's error is shown.
    /// </summary>
    public void AddProjectToVCS(IVcsProject vcsProject, IVcsDesignVault designVault, string projectPath, string vcsPath)
    {
        if (string.IsNullOrEmpty(projectPath))
        {
            return;
        }

        if (designVault == null)
        {
            var importData = UIService.GetImportData(Path.GetFileNameWithoutExtension(projectPath), true, true, projectPath, false);
            if (importData?.Vault == null)
            {
                return;
            }

            designVault = importData.Vault;
            vcsPath = importData.Path;
        }

        var error = Import(vcsProject, designVault, projectPath, vcsPath, string.Empty);
        if (!string.IsNullOrEmpty(error))
        {
            UIService.ShowError(error);
        }
    }

    public void AddProjectToVCS_NoUI(IVcsProject project, IVcsDesignVault designVault, string projectPath, string vcsPath, string comment) =>
        Import(project, designVault, projectPath, vcsPath, comment);

    /// <summary>
    /// The project file and its documents imported by the repository into the project's folder at
    /// the path (with no version-control project yet, the provider's is made from the project
    /// file); returns the repository's error.
    /// </summary>
    private string Import(IVcsProject vcsProject, IVcsDesignVault designVault, string projectPath, string vcsPath, string comment)
    {
        var project = vcsProject?.GetProject() ?? workspace.DM_GetProjectFromPath(projectPath);
        if (vcsProject == null && designVault?.GetProvider()?.CreateProject() is IVcsProject created)
        {
            vcsProject = created;
            if (project != null)
            {
                vcsProject.SetProject(project);
            }
            vcsProject.LoadFromFile(projectPath);
        }

        if (vcsProject == null || designVault is not AbstractVcsDesignVault vault)
        {
            return string.Empty;
        }

        var documents = project == null ? new[] { projectPath } : GetProjectDocuments(project);
        var projectFolder = Path.GetDirectoryName(projectPath);
        var error = vault.Import(vcsProject, vcsPath, projectFolder, documents.ToVcsFileNames(), comment);
        BackgroundService.InvalidateDirectoryTree(projectFolder, project?.DM_ManagedProjectGUID() ?? string.Empty);
        return error;
    }

    /// <summary>
    /// Opening a project reads its repository place from its file; a project opened again has its
    /// cached statuses dropped.
    /// </summary>
    public void OpenProject(IVcsProject project, string projectFullPath, bool isInitialOpen)
    {
        if (project == null || string.IsNullOrEmpty(projectFullPath))
        {
            return;
        }

        project.LoadFromFile(projectFullPath);
        if (!isInitialOpen)
        {
            BackgroundService.InvalidateDirectoryTree(Path.GetDirectoryName(projectFullPath), project.GetProject()?.DM_ManagedProjectGUID() ?? string.Empty);
        }
    }

    public void CheckInProject(IVcsProject project, string stringProject, IVcsFileNames fileNames) => throw new NotSupportedException();

    /// <summary>
    /// Commits the files the user keeps in the commit dialog, then pushes them when the user asked
    /// to; false when cancelled, refused (licence, write access) or the commit failed.
    /// </summary>
    public bool CommitProject(ICommitProjectData commitData)
    {
        var project = commitData?.VcsProject;
        if (project == null || !CheckUsingEditorLicense() || !CheckWriteAccessRights(project))
        {
            return false;
        }

        var data = UIService.GetCommitProjectData(commitData);
        if (data == null)
        {
            return false;
        }

        var committed = project.Commit(data.Files, data.Comment) == 0;
        Refresh(project, data.Files);
        if (committed)
        {
            SendNotification(TVCSNotifyCommand.vcsNCAfterCommit, data.Files, project.GetProject()?.DM_ManagedProjectGUID());
            if (data.Push)
            {
                (project as IGitVcsProject)?.Push();
            }
        }

        return committed;
    }

    public int UpdateProject(IVcsProject project, string projectPath, bool showWarningIfConflicts, bool refreshAfterUpdate) =>
        throw new NotSupportedException();

    /// <summary>
    /// Updates the documents from the repository with the project's open documents' file handles
    /// released; returns the provider's result (0: done). Files left in conflict are shown when
    /// asked, and the project's statuses are refreshed when asked.
    /// </summary>
    public int Update(IVcsProject project, IVcsFileNames documents, bool showWarningIfConflicts, bool refreshAfterUpdate)
    {
        if (project == null || documents == null)
        {
            return 0;
        }

        var releasedFiles = new List<string>();
        if (!ReleaseDataFileHandles(project.GetProject(), releasedFiles))
        {
            AcquireDataFileHandles(releasedFiles);
            return 0;
        }

        int result;
        try
        {
            result = project.Update(documents, false);
        }
        finally
        {
            AcquireDataFileHandles(releasedFiles);
        }

        var conflicts = (project as IVcsProject6)?.GetLocalConflicts();
        if (showWarningIfConflicts && conflicts?.GetCount() > 0)
        {
            UIService.ShowConflictsDetectedDialog(conflicts);
        }

        if (refreshAfterUpdate)
        {
            RefreshProject(project, project.GetProject()?.DM_ProjectFullPath(), false, false);
        }

        return result;
    }

    /// <summary>
    /// Reverts the whole project to the revision: only an open project, and with unsaved documents
    /// only when the user accepts losing their changes; its documents are closed first.
    /// </summary>
    public void RevertToRevision(IVcsProject2 project, string revision)
    {
        if (project == null || string.IsNullOrEmpty(revision))
        {
            return;
        }

        var dxpProject = project.GetProject();
        if (dxpProject == null)
        {
            UIService.ShowError(Resource.CantRevertWhileTheProjectIsClosed);
            return;
        }

        if (ProjectHasOpenModifiedDocuments(project) && !UIService.GetUserOKCancelConfirmation(Resource.HasOpenModifiedDocuments))
        {
            return;
        }

        var documents = GetProjectDocuments(dxpProject).ToVcsFileNames();
        CloseAllProjectDocuments(project);
        var error = project.RevertToRevision(revision);
        if (!string.IsNullOrEmpty(error))
        {
            UIService.ShowError(error);
        }

        RefreshProject(project, dxpProject.DM_ProjectFullPath(), false, false);
        SendNotification(TVCSNotifyCommand.vcsNCRevert, documents, dxpProject.DM_ManagedProjectGUID());
    }

    /// <summary>
    /// Drops the cached statuses of everything under the project's folder, so the panels ask the
    /// provider again. With testConnection the provider first tries its repository (and says why it
    /// cannot reach it); with executeFetch the remote's revisions are fetched when it is reachable.
    /// </summary>
    public void RefreshProject(IVcsProject project, string stringProject, bool testConnection, bool executeFetch)
    {
        if (project == null)
        {
            return;
        }

        var connected = !testConnection || project is not AbstractVcsProject abstractProject || abstractProject.TestConnection(false);
        if (executeFetch && connected)
        {
            (project as IVcsProject3)?.Fetch();
        }

        var projectPath = string.IsNullOrEmpty(stringProject) ? project.GetProject()?.DM_ProjectFullPath() : stringProject;
        if (!string.IsNullOrEmpty(projectPath))
        {
            BackgroundService.InvalidateDirectoryTree(Path.GetDirectoryName(projectPath), project.GetProject()?.DM_ManagedProjectGUID() ?? string.Empty);
        }
    }

    public bool AddProjectToVCS_NoUI(IVcsProject project, IVcsDesignVault designVault, IVcsFileNames fileNames, string stringProject, string path, string comment) =>
        throw new NotSupportedException();

    public void Lock(IVcsProject project, IVcsFileNames documents, string comment) => throw new NotSupportedException();

    public void Unlock(IVcsProject project, IVcsFileNames documents) => throw new NotSupportedException();

    public void Push(IVcsProject vcsProject, string projectFile) => throw new NotSupportedException();

    public int GetAheadCount(IVcsProject vcsProject) => throw new NotSupportedException();

    public int GetBehindCount(IVcsProject vcsProject) => throw new NotSupportedException();

    public void MigrateVcsProject(string projectPath, IVcsProject vcsProject, IVcsDesignVault targetDesignVault, string targetRepositoryPath, string targetLocalPath, IStrings filesToMigrate) =>
        throw new NotSupportedException();

    public void RemoveProjectFromVCS(IVcsProject vcsProject, string projectPath) => throw new NotSupportedException();
}
