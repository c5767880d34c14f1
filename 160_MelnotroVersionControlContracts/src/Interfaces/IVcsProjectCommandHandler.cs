/*
 * Declares project-level version control work: checkout, creating and opening projects, adding to
 * and removing from version control, check-in, commit, update, revert, refresh, locking, push,
 * ahead and behind counts, and migration to another design vault.
 */
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsProjectCommandHandler
    {
        void Reinitialize();
        string CheckoutProject();
        bool CheckoutProject_NoUI(IVcsDesignVault designVault, string localPath, string path, string relPath, int revisionID);
        /// <summary>
        /// This overload adds subject and server GUID strings and a needLoadHistory flag that
        /// defaults to true; both overloads take a numeric revisionID and return bool.
        /// </summary>
        bool CheckoutProject_NoUI(IVcsDesignVault designVault, string subjectGuid, string serverGuid, string localPath, string path, string relPath, int revisionID, bool needLoadHistory = true);
        IVcsProject CreateProject(IVcsProvider provider, IDXPProject project);
        IVcsProject GetVcsProjectFromPath(string path);
        void AddProjectToVCS(IVcsProject vcsProject, IVcsDesignVault designVault, string projectPath, string vcsPath);
        void OpenProject(IVcsProject project, string projectFullPath, bool isInitialOpen);
        void CheckInProject(IVcsProject project, string stringProject, IVcsFileNames fileNames);
        bool CommitProject(ICommitProjectData commitData);
        int UpdateProject(IVcsProject project, string projectPath, bool showWarningIfConflicts, bool refreshAfterUpdate);
        /// <summary>
        /// Update and UpdateProject both return an int and share the conflict-warning and refresh
        /// flags; one targets a file name set, the other a project path.
        /// </summary>
        int Update(IVcsProject project, IVcsFileNames documents, bool showWarningIfConflicts, bool refreshAfterUpdate );
        /// <summary>
        /// RevertToRevision takes IVcsProject2 rather than IVcsProject, and it takes the revision
        /// as a string, while checkout takes an int revisionID.
        /// </summary>
        void RevertToRevision(IVcsProject2 project, string revision);
        void RefreshProject(IVcsProject project, string stringProject, bool testConnection, bool executeFetch);
        bool AddProjectToVCS_NoUI(IVcsProject project, IVcsDesignVault designVault, IVcsFileNames fileNames,
                                    string stringProject, string path, string comment);

        /// <summary>
        /// Unlike the file-set overload above, which returns bool, this path-based
        /// AddProjectToVCS_NoUI returns nothing.
        /// </summary>
        void AddProjectToVCS_NoUI(IVcsProject project, IVcsDesignVault designVault, string projectPath,
            string vcsPath, string comment);

        void Lock(IVcsProject project, IVcsFileNames documents, string comment);
        void Unlock(IVcsProject project, IVcsFileNames documents);
        void Push(IVcsProject vcsProject, string projectFile);
        int GetAheadCount(IVcsProject vcsProject);
        int GetBehindCount(IVcsProject vcsProject);
        void MigrateVcsProject(string projectPath, IVcsProject vcsProject, IVcsDesignVault targetDesignVault, string targetRepositoryPath, string targetLocalPath, IStrings filesToMigrate);
        void RemoveProjectFromVCS(IVcsProject vcsProject, string projectPath);
    }
}
