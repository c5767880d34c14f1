/*
 * Declares the component health operations that ComponentHealthClient implements, so callers can
 * depend on this interface and substitute another implementation. Every member takes a session id
 * and a cancellation token. Report-specific members take the report name as a plain string with no
 * check of its value.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.ComponentHealth.Contracts.DTO;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public interface IComponentHealthClient
    {
        /// <summary>
        /// Takes a component guid and returns that component's per-area states.
        /// </summary>
        Task<SingleComponentHealthResponse> GetSingleComponentHealthInfoAsync(string sessionId, string componentGuid, CancellationToken cancellationToken);

        Task<GetReportQueueStateResponse> GetReportQueueStateAsync(string sessionId, CancellationToken cancellationToken);

        Task<GetAreasAvailabilityV2Response> GetAreasAvailabilityV2Async(string sessionId, CancellationToken cancellationToken);

        Task BuildAllReportsAsync(string sessionId, CancellationToken cancellationToken);

        Task BuildReportAsync(string sessionId, string report, CancellationToken cancellationToken);

        Task<GetReportDetailsResponse> GetReportDetailsAsync(string sessionId, string report, CancellationToken cancellationToken);

        Task<GetSummaryResponse> GetSummaryAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Sends the page request as a POST body and returns one page of components for the named
        /// report.
        /// </summary>
        Task<GetComponentsByReportNameResponse> GetComponentsByReportNameAsync(string sessionId, string report,
            DtoPageRequest request, CancellationToken cancellationToken);

        Task SetReportSettingsAsync(string sessionId, string report, SetReportSettingsRequest settings, CancellationToken cancellationToken);

        /// <summary>
        /// Exclude and include take the same request type, a guid list plus a Mode value, and
        /// return no result.
        /// </summary>
        Task ExcludeComponentsAsync(string sessionId, string report, ExcludeIncludeComponentsRequest request, CancellationToken cancellationToken);

        Task IncludeComponentsAsync(string sessionId, string report, ExcludeIncludeComponentsRequest request, CancellationToken cancellationToken);

        Task<ExcludedComponentsResponse> GetExcludedComponents(string sessionId, string report, CancellationToken cancellationToken);

        Task<GetProvidersInfoResponse> GetProvidersInfo(string sessionId, CancellationToken cancellationToken);
    }
}
