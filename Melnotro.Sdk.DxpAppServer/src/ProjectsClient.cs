using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectsService.DTO.Repository;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's projects service, in the session set on it: a project by its GUID, whether it
    /// warns of documents others edit, the preview of a project's work in progress and the projects a repository holds.
    /// </summary>
    public class ProjectsClient
    {
        private readonly string serviceUrl;

        public ProjectsClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        public string SessionID { get; set; }

        public ProjectInfo GetProjectByGuid(string projectGuid) =>
            SoapInvoker.Invoke<ProjectInfo>(serviceUrl, "GetProjectByGuid", ("sessionId", SessionID), ("projectGuid", projectGuid));

        /// <summary>The project with that GUID as the projects service keeps it; null when it has none.</summary>
        public Task<Projects.Project> GetProjectByGuidAsync(string projectGuid) =>
            Task.Run(() => SoapInvoker.Invoke<Projects.Project>(serviceUrl, "GetProjectByGuid", ("sessionId", SessionID), ("projectGuid", projectGuid)));

        /// <summary>The preview file of the project's work in progress (of its variant, when named).</summary>
        public VirtualFile GetWIPPreviewFile(string projectGuid, string variantName) =>
            SoapInvoker.Invoke<VirtualFile>(serviceUrl, "GetWIPPreviewFile", ("sessionId", SessionID), ("projectGuid", projectGuid), ("variantName", variantName));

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
    }
}
