/*
 * Fetches a VCS repository or server project by tenant and id, each call carrying an access token.
 */
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.VcsServiceProxy;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IWorkspaceService
{
    Task<VcsRepositoryInfo> GetVCSRepositoryByID(string tennantID, string repoID, string token);
    Task<Project> GetServerProjectByID(string tennantID, string projectID, string token);
}
