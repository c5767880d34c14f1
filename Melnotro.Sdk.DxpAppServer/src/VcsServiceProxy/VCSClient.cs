using System.Threading.Tasks;

namespace Melnotro.Sdk.DxpAppServer.VcsServiceProxy
{
    /// <summary>
    /// Client of the server's VCS service, in the session set on it: a repository by its GUID.
    /// </summary>
    public class VCSClient
    {
        private readonly string serviceUrl;

        public VCSClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        public string SessionID { get; set; }

        /// <summary>The repository with that GUID; null when the service has none.</summary>
        public Task<VcsRepositoryInfo> GetRepositoryAsync(string repositoryGuid) =>
            Task.Run(() => SoapInvoker.Invoke<VcsRepositoryInfo>(serviceUrl, "GetRepository", ("sessionId", SessionID), ("repositoryGuid", repositoryGuid)));
    }
}
