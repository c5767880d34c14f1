/*
 * Asynchronous client calls for part extra data: reading the available data, querying parameter
 * values, their status and parts, managing provider settings and availability, activating provider
 * access and listing provider part categories. Each method takes the caller's session id as its
 * first argument. The first four calls and the two availability-settings calls default their
 * cancellation token, while the others require one.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public interface IPartCatalogPartExtraDataClient
    {
        Task<GetPartExtraDataResponse> GetPartExtraDataAsync(string sessionId, bool requestAllParameters=false, CancellationToken cancellationToken = default(CancellationToken));

        Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(string sessionId, QueryPartExtraParametersRequest request, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Shares its response type with QueryExtraParametersAsync, so callers read results the
        /// same way whichever request type they send.
        /// </summary>
        Task<QueryPartExtraParametersResponse> QueryAllExtraParametersAsync(string sessionId, QueryAllPartExtraParametersRequest request, CancellationToken cancellationToken = default(CancellationToken));

        Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(string sessionId, QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));

        Task<QueryPartExtraPartsResponse> QueryExtraPartsAsync(string sessionId, QueryPartExtraPartsRequest request, CancellationToken cancellationToken);

        //settings
        Task<SiliconExpertSettingsResponse> GetSiliconExpertSettingsAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns no result, so success is seen only as the task completing.
        /// </summary>
        Task SaveSiliconExpertSettingsAsync(string sessionId, SiliconExpertSettingsRequest request, CancellationToken cancellationToken);

        Task<GetAvailabilitySettingsResponse> GetSiliconExpertAvailabilitySettingsAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));

        Task SetSiliconExpertAvailabilitySettingsAsync(string sessionId, SetAvailabilitySettingsRequest request, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike the other calls here, the two activation calls take a global session id as well
        /// as sessionId.
        /// </summary>
        Task ActivateSiliconExpertTrialCredentialsAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken);

        Task ActivateZ2DataAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken);

        Task<GetPartExtraProviderCategoriesResponse> GetProviderPartCategoriesAsync(string sessionId, string providerId, CancellationToken cancellationToken);
    }
}
