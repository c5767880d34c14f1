/*
 * Puts the platform API's generated GraphQL operations behind one method per query or mutation.
 * Each method passes its arguments straight to the operation's ExecuteAsync and returns the task
 * without awaiting it, so errors arrive in the IOperationResult or the task. The constructor runs
 * InitApi once. A derived class can call InitApi again to change the address or token, which
 * builds a new service container and replaces both api and Options. All calls are virtual, so a
 * subclass can override each one.
 */
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient.Classes;
using Melnotro.PlatformAPIClient.Extensions;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient.Clients
{
    /// <summary>
    /// The platform API's client over its operations (<see cref="IPlatformAPI"/>), built for one
    /// address and access token; PlatformAPIClientSM wraps each call to keep the session alive.
    /// </summary>
    public class PlatformAPIClient : Interfaces.IPlatformAPIClient
    {
        /// <summary>
        /// Request timeout in seconds, written into the Options of every container that InitApi
        /// builds.
        /// </summary>
        private const int TimeoutSecs = 60;
        /// <summary>
        /// Replaced on each InitApi; every operation method reads it at call time, so calls made
        /// after a new InitApi use the new address and token.
        /// </summary>
        private IPlatformAPI api;

        public PlatformAPIClient(string platformApiUrl, string accessToken)
        {
            InitApi(platformApiUrl, accessToken);
        }

        protected Options Options { get; private set; }

        /// <summary>Builds the operations anew for the address and token (Options holds both read-only).</summary>
        protected void InitApi(string platformApiUrl, string accessToken)
        {
            var options = new Options(platformApiUrl, accessToken, TimeoutSecs);
            var serviceCollection = new ServiceCollection();
            // Registered as a singleton in the same container, so the services that AddPlatformAPI
            // adds can resolve this address, token and timeout.
            serviceCollection.AddSingleton(options);
            serviceCollection.AddPlatformAPI();

            api = serviceCollection.BuildServiceProvider().GetRequiredService<IPlatformAPI>();
            // Set only after the new api is resolved: if the build or the resolve throws, neither
            // field is changed, and the previous api and Options stay paired.
            Options = options;
        }

        public virtual Task<IOperationResult<ISupRefDesignByIdResult>> GetReferenceDesignByIdAsync(string id)
            => api.SupRefDesignById.ExecuteAsync(id);

        public virtual Task<IOperationResult<ISolSolutionsResult>> GetSolutionsAsync()
            => api.SolSolutions.ExecuteAsync();

        public virtual Task<IOperationResult<ISolSolutionsByPageResult>> GetSolutionsByPageAsync(string name, int pageNumber, int pageSize)
            => api.SolSolutionsByPage.ExecuteAsync(name, pageNumber, pageSize);

        /// <summary>
        /// offset is passed as a string, the same type as the EndCursor and StartCursor of the
        /// search result's page info.
        /// </summary>
        public virtual Task<IOperationResult<IDesPartSearchResult>> SearchPartsAsync(string keyword, int pageSize, string offset)
            => api.DesPartSearch.ExecuteAsync(keyword, pageSize, offset);

        public virtual Task<IOperationResult<ICreateSdmVersionResult>> CreateSdmVersionAsync(string id, string versionId, int version, string schemaVersion)
            => api.CreateSdmVersion.ExecuteAsync(id, versionId, version, schemaVersion);

        public virtual Task<IOperationResult<IGetExactSdmVersionResult>> GetExactSdmVersionAsync(string systemModelId)
            => api.GetExactSdmVersion.ExecuteAsync(systemModelId);

        public virtual Task<IOperationResult<ILatestSdmVersionResult>> LatestSdmVersionAsync(string systemModelId, string schemaVersion)
            => api.LatestSdmVersion.ExecuteAsync(systemModelId, schemaVersion);

        public virtual Task<IOperationResult<IGetSolutionsResult>> QuerySolutionsAsync()
            => api.GetSolutions.ExecuteAsync();
    }
}
