using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Health check client. The admin-only calls return the full definitions regardless of the
    /// customer configuration, while the state calls return defaults or the settings merged for the
    /// product.
    /// </summary>
    public interface IPartCatalogPartHealthCheckClient
    {
        /// <summary>
        /// Retrieves detailed information for all HealthChecks - Checks, Options, Categories, Providers. Returns full information independent of current customer configuration level.
        /// Global Admin or Product Admin permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckDefinitionsResponse> GetHealthCheckDefinitionsAsync(string sessionId, CancellationToken cancellationToken);
        
        /// <summary>
        /// Retrieves HealthCheck default settings.
        /// Any Global user permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckStatesResponse> GetDefaultHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves HealthCheck settings that are in use by current product. It is result of merging default settings with product admin settings.
        /// Any Global user permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckStatesResponse> GetHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves all HealthChecks and associated with them states. Returns full information independent of current customer configuration level.
        /// Global Admin or Product Admin permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckDefinitionsStatesResponse> GetHealthCheckDefinitionsStatesAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Adjust product settings used during HealthCheck process.
        /// Global Admin or Product Admin permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="request">Request parameters. Call workflow will depends on ActionMode</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task SetHealthCheckStatesAsync(string sessionId, SetHealthCheckStatesRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves result of HealthCheck. Current implementation is supported only to work in items navigator
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="request">Request parameters for retrieving results for HealthCheck</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        Task<GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(string sessionId, GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieve list of Categories supported by HealthCheck service.
        /// Any Global user permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckCategoriesResponse> GetHealthCheckCategoriesAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves list of Providers supported by HealthCheck service.
        /// Any Global user permissions are required to execute operation.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<GetHealthCheckProvidersResponse> GetHealthCheckProvidersAsync(string sessionId, CancellationToken cancellationToken);
    }
}
