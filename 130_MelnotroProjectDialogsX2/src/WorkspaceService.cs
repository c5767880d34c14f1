/*
 * Fetches a VCS repository record or a server project from a tenant's services. Each call first
 * asks the share manager for the tenant's service URL, then builds a new client with the given
 * token as its session for one request.
 */
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VcsServiceProxy;
using Melnotro.Sdk.DxpAppServer.Projects;

namespace Melnotro.ProjectDialogs.X2
{
    public class WorkspaceService : IWorkspaceService
    {
        private readonly IShareManagerProvider shareManager;

        public WorkspaceService(IShareManagerProvider shareManager)
        {
            this.shareManager = shareManager;
        }

        public async Task<VcsRepositoryInfo> GetVCSRepositoryByID(string tennantID, string repositoryID, string token)
        {
            // The service key selects which endpoint URL the share manager returns; the projects
            // lookup below follows the same pattern with its own key.
            string vcsServiceURL = await this.shareManager.GetServiceURLAsync(tennantID, "VCSSERVICE");

            var client = new VCSClient(vcsServiceURL)
            {
                SessionID = token,
            };

            return await client.GetRepositoryAsync(repositoryID);
        }

        public async Task<Project?> GetServerProjectByID(string tennantID, string projectID, string token)
        {
            string projectsServiceURL = await this.shareManager.GetServiceURLAsync(tennantID, "PROJECTS");

            var client = new ProjectsClient(projectsServiceURL)
            {
                SessionID = token,
            };

            // The return type allows null, so callers must handle a project that comes back
            // absent.
            return await client.GetProjectByGuidAsync(projectID);
        }
    }
}
