/*
 * Server project access for the dialogs: finding projects, listing them by folder, reading
 * previews, parameters and design reviews, and reading and changing sharing. Except for
 * CheckConnection, GetProjectParameters and GetDesignReviewsUrl, every member is asynchronous and
 * returns a Task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IProjectsProvider
{
    bool CheckConnection();
    Task<FindProjectsResult> FindProjectsAsync(FindProjectsArgs args);
    Task<List<Project>> GetProjectsInFolderAsync(string folderGuid);

    Task<List<Project>> GetProjectsInFoldersAsync(IEnumerable<string> folderGuids);
    Task<byte[]> GetPreviewImageAsync(string projectGuid);
    ManagedProjectParameter[] GetProjectParameters(string projectGuid);

    Task<List<ProjectShareItem>> GetProjectSharesAsync(string projectGuid, string createdByGuid);
    Task<ValidationResultAddProject> ValidateAddProjectAsync(string projectName, string vaultFolder, string repositoryGuid, string repositoryPath);
    /// <summary>
    /// Sharing changes go as three separate arrays of new, changed and removed members, plus a new
    /// owner GUID.
    /// </summary>
    Task ShareProjectAsync(string projectGuid, string note, ProjectShareItem[] newMembers, ProjectShareItem[] changedMembers, ProjectShareItem[] removedMembers, string newOwnerGuid);
    /// <summary>
    /// Like ShareProjectAsync but takes the projects service URL and token explicitly and has no
    /// new owner argument.
    /// </summary>
    Task WIPShareProjectAsync(string projectsServiceUrl, string token, string projectGuid, string note, ProjectShareItem[] newMembers, ProjectShareItem[] changedMembers, ProjectShareItem[] removedMembers);
    /// <summary>
    /// Sharing control is passed as a plain int, not an enum.
    /// </summary>
    Task UpdateSharingControlAsync(string projectGuid, int projectSharingControl);
    Task<Melnotro.Sdk.DxpAppServer.ProjectsProxy.SharingPermission> GetSharingPermissionAsync(string projectGuid);
    Task<Project> GetProjectByGuidAsync(string projectGuid);
    Task<List<Project>> GetProjectsFromNonSharedFoldersAsync();
    Task<List<ProjectShareItem>> GetDefaultProjectAclAsync();
    Task<List<DesignReviewItem>> GetDesignReviewsAsync(string projectGuid);
    Uri GetDesignReviewsUrl(string projectGuid);
}
