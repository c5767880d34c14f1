using System;
using System.IO;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectsService.DTO.Repository;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's projects service, in the session set on it: a project by its GUID, whether it
    /// warns of documents others edit, the preview of a project's work in progress, the projects a repository holds and the zip of a
    /// project's working files at a revision or of a release.
    /// </summary>
    public partial class ProjectsClient
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string serviceUrl;

        public ProjectsClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>A client in the session the function gives (asked once, as the client is made).</summary>
        public ProjectsClient(string serviceUrl, Func<string> sessionId) : this(serviceUrl)
        {
            SessionID = sessionId();
        }

        public string SessionID { get; set; }

        /// <summary>Deletes the project, with its folder's content or all its linked data as the mode says.</summary>
        public void DeleteProjectOptional(ProjectInfo project, Projects.ProjectDeleteMode mode) =>
            SoapInvoker.Invoke<object>(serviceUrl, "DeleteProjectOptional", ("sessionId", SessionID), ("projectGuid", project.GUID), ("mode", mode));

        public ProjectInfo GetProjectByGuid(string projectGuid) =>
            SoapInvoker.Invoke<ProjectInfo>(serviceUrl, "GetProjectByGuid", ("sessionId", SessionID), ("projectGuid", projectGuid));

        /// <summary>The project with that GUID as the projects service keeps it; null when it has none.</summary>
        public Task<Projects.Project> GetProjectByGuidAsync(string projectGuid) =>
            Task.Run(() => SoapInvoker.Invoke<Projects.Project>(serviceUrl, "GetProjectByGuid", ("sessionId", SessionID), ("projectGuid", projectGuid)));

        /// <summary>The preview file of the project's work in progress (of its variant, when named).</summary>
        public VirtualFile GetWIPPreviewFile(string projectGuid, string variantName) =>
            SoapInvoker.Invoke<VirtualFile>(serviceUrl, "GetWIPPreviewFile", ("sessionId", SessionID), ("projectGuid", projectGuid), ("variantName", variantName));

        /// <summary>Whether the session's user holds the access rights (a mask) on the project.</summary>
        public bool HasPermissionOnProject(int accessRights, string projectGuid) =>
            SoapInvoker.Invoke<bool>(serviceUrl, "HasPermissionOnProject", ("sessionId", SessionID), ("accessRights", accessRights), ("projectGuid", projectGuid));

        /// <summary>Whether the project warns its users of documents others edit.</summary>
        public bool IsProjectConflictPreventionWarningsEnabled(string projectGuid) =>
            SoapInvoker.Invoke<bool>(serviceUrl, "IsProjectConflictPreventionWarningsEnabled", ("sessionId", SessionID), ("projectGuid", projectGuid));

        /// <summary>
        /// The projects stored in the repository (with its subfolders when asked), from the start
        /// index, at most pageSize of them, and how many there are in all.
        /// </summary>
        public Task<RepositoryProjectsResult> GetProjectsByRepositoryGuid(string repositoryGuid, bool includeSubfolders, int startIndex, int pageSize) =>
            Task.Run(() => SoapInvoker.Invoke<RepositoryProjectsResult>(serviceUrl, "GetProjectsByRepositoryGuid", ("sessionId", SessionID),
                ("repositoryGuid", repositoryGuid), ("includeSubfolders", includeSubfolders), ("startIndex", startIndex), ("pageSize", pageSize)));

        /// <summary>The project's working files at a VCS revision, as one zip (downloaded beside the service).</summary>
        public Task<Stream> DownloadWorkingFilesForRevisionAsync(string projectGuid, string vcsRevision) =>
            DownloadAsync($"download/workingfiles?projectGuid={Uri.EscapeDataString(projectGuid ?? string.Empty)}&vcsRevision={Uri.EscapeDataString(vcsRevision ?? string.Empty)}");

        /// <summary>The files of a project's release (its revisions' GUIDs), as one zip.</summary>
        public Task<Stream> DownloadProjectReleaseAsync(string revisionGuids) =>
            DownloadAsync($"download/release?revisionGuids={Uri.EscapeDataString(revisionGuids ?? string.Empty)}");

        /// <summary>The downloaded content in memory; a refused download throws a FaultException with the service's message.</summary>
        private async Task<Stream> DownloadAsync(string relativeUrl)
        {
            var message = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(serviceUrl), relativeUrl));
            message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionID);
            using (var response = await Http.SendAsync(message).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new FaultException(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                return new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
            }
        }
    }
}
