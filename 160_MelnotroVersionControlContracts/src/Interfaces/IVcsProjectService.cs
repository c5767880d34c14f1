/*
 * Declares lookups that tie documents and paths to DXP projects and VCS projects: project
 * membership, status and repository location in the current project, root folders, a save warning
 * level, file moves, and feature-support flags for tasks and comparisons.
 */
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Interfaces.Models;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsProjectService
    {
        bool IsDocumentInProject(string projectFullPath, string documentPath);
        string GetCurrentDxpProjectFilePath();
        IDXPProject GetDxpProjectOfDocument(string documentPath);
        IDXPDocument GetProjectDocument(string projectFullPath, string documentPath);

        IEnumerable<IDXPProject> GetOpenProjectsByManagedGuid(string managedProjectGuid, bool includeHiddenProjects);

        /// <summary>
        /// Status comes either as a TVCSStatusSet or as a string; IVcsStatusService.GetStatusString
        /// also maps a status set to a string.
        /// </summary>
        TVCSStatusSet GetFileStatusForFileInCurrentProject(string fileOrFolderPath);
        string GetFileStatusStringInCurrentProject(string fileOrFolderPath);

        string GetLocationInRepositoryInCurrentProject(string filePath);

        IVcsProject GetCurrentVcsProject();
        IVcsProject GetVcsProjectFromPath(string fileOrFolderPath);
        TFileOwnershipWarningLevel GetWarningLevelSave();
        void MoveFile(string fullPath, string newFullPath);
        bool IsProjectFolder(string path);
        IReadOnlyCollection<IVcsProjectInfo> GetProjectRootFolders(string projectPath);
        bool IsTasksSupported();
        bool IsSchCompareLocalChangesSupported();
        bool IsPcbCompareLocalChangesSupported();
        bool IsBomCompareLocalChangesSupported();
    }
}
