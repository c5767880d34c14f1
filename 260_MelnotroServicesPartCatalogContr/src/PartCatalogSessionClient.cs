/*
 * Wraps an IPartCatalogClient so that callers can make part catalog calls without passing a
 * session on each one. The session id lives in the settable SessionId property and is read afresh
 * on every call. Setting it before the first request, or changing it between requests, decides
 * which session the next forwarded call carries. Each method hands its arguments unchanged to the
 * wrapped client with SessionId put in front. It returns that client's task without awaiting it,
 * so results, exceptions and cancellation come straight from the wrapped client. GlobalSessionId
 * is read only by the dynamic data overload that takes ComponentGetDetails.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Services.PartCatalog.Contracts.Dto.Permissions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public class PartCatalogSessionClient : IPartCatalogSessionClient
    {
        /// <summary>
        /// Wrapped client that receives every call. It is stored as given with no null check, so a
        /// null here only fails at the first forwarded call, with a NullReferenceException.
        /// </summary>
        private readonly IPartCatalogClient baseClient;
        
        public PartCatalogSessionClient(IPartCatalogClient baseClient)
        {
            this.baseClient = baseClient;
        }

        /// <summary>
        /// Convenience constructor that builds its own PartCatalogClient from the service URL and
        /// optional timeout. A null timeout is passed on as null, which leaves the default to that
        /// client.
        /// </summary>
        public PartCatalogSessionClient(
            string componentsServiceUrl,
            TimeSpan? requestTimeout = null
        )
            : this(
                new PartCatalogClient(componentsServiceUrl, requestTimeout)
            )
        {
        }
        
        /// <summary>
        /// Sent with every request and may be null. It is read when each method runs, not captured
        /// at construction, so reassigning it affects only later calls.
        /// </summary>
        public string? SessionId { get; set; }
        
        /// <summary>
        /// Forwarded only by the GetComponentDynamicDataAsync overload that takes
        /// ComponentGetDetails. The other methods ignore it, so setting it has no effect on them.
        /// </summary>
        public string? GlobalSessionId { get; set; }
        
        public Task<List<string>> GetCapabilitiesAsync(CancellationToken cancellationToken = default)
        {
            // The task is returned directly rather than awaited, so this class adds no
            // continuation and the caller awaits the wrapped client's task itself.
            return baseClient.GetCapabilitiesAsync(SessionId, cancellationToken);
        }
        
        /// <summary>
        /// Unlike the other methods, the cancellation token here has no default, so callers must
        /// pass one, for example CancellationToken.None.
        /// </summary>
        public Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(
            DateTime dateTime,
            CancellationToken cancellationToken
        )
        {
            return baseClient.GetComponentsWithPartChoicesModifiedAfterDateAsync(SessionId, dateTime, cancellationToken);
        }
        
        /// <summary>
        /// The three request-object searches differ only in which wrapped method receives the
        /// request; all the search criteria travel inside PartSearchRequest.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(PartSearchRequest searchRequest,
            CancellationToken cancellationToken = default)
        {
            return baseClient.SearchPartByKeyWordAsync(SessionId, searchRequest, cancellationToken);
        }

        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(PartSearchRequest searchRequest,
            CancellationToken cancellationToken = default)
        {
            return baseClient.SearchPartBySupplierPartNumberAsync(SessionId, searchRequest, cancellationToken);
        }

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(PartSearchRequest searchRequest,
            CancellationToken cancellationToken = default)
        {
            return baseClient.SearchPartByManufacturerPartNumberAsync(SessionId, searchRequest, cancellationToken);
        }
        
        /// <summary>
        /// Overload that carries the supplier name and part number as separate arguments beside a
        /// PartSearchRequestBase, instead of folding them into one PartSearchRequest.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string supplierName, string supplierPartNumber,
            PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default)
        {
            return baseClient.SearchPartBySupplierPartNumberAsync(SessionId, supplierName, supplierPartNumber, searchRequest, cancellationToken);
        }
        
        /// <summary>
        /// Same shape as the supplier overload above, with manufacturer name and number in front of
        /// the base request.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(
            string manufacturerName, string manufacturerPartNumber,
            PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default
        )
        {
            return baseClient.SearchPartByManufacturerPartNumberAsync(SessionId, manufacturerName,
                manufacturerPartNumber, searchRequest, cancellationToken);
        }
        
        public Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(
            IEnumerable<ComponentGetDetails> components, IEnumerable<string> options,
            CancellationToken cancellationToken = default)
        {
            // The only call in this class that also sends GlobalSessionId, placed right after
            // SessionId.
            return baseClient.GetComponentDynamicDataAsync(SessionId, GlobalSessionId, components, options, cancellationToken);
        }

        /// <summary>
        /// Overload that takes plain component GUID strings; it forwards SessionId alone and drops
        /// GlobalSessionId, unlike the ComponentGetDetails overload above.
        /// </summary>
        public Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(
            IEnumerable<string> componentsGuids, IEnumerable<string> options,
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetComponentDynamicDataAsync(SessionId, componentsGuids, options, cancellationToken);
        }
        
        /// <summary>
        /// This overload and the next one forward the sequence as given without enumerating it, so
        /// a lazy enumerable is only evaluated by the wrapped client.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(IEnumerable<ComponentGetDetails> components,
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesByMultipleComponentsAsync(SessionId, components, cancellationToken);
        }

        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(IEnumerable<string> componentGuids,
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesByMultipleComponentsAsync(SessionId, componentGuids, cancellationToken);
        }

        /// <summary>
        /// Single-component variant that takes one GUID string instead of a sequence.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByComponentAsync(string componentGuid, 
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesByComponentAsync(SessionId, componentGuid, cancellationToken);
        }
        
        public Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(IEnumerable<PartIdentifier> partIdentifiers, 
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesByPartIdentifiersAsync(SessionId, partIdentifiers, cancellationToken);
        }
        
        /// <summary>
        /// Single-identifier variant of the call above, forwarded to a separate wrapped method
        /// rather than wrapped in a one-item list.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(PartIdentifier partIdentifier,
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesByPartIdentifierAsync(SessionId, partIdentifier, cancellationToken);
        }

        /// <summary>
        /// Returns a bare Task, so completion only signals that the wrapped upsert finished, and
        /// failures surface when that task is awaited.
        /// </summary>
        public Task UpsertPartChoicesAsync(IEnumerable<PartChoiceChange> partChoiceChanges, 
            CancellationToken cancellationToken = default)
        {
            return baseClient.UpsertPartChoicesAsync(SessionId, partChoiceChanges, cancellationToken);
        }

        public Task<PartChoicesMode> GetPartChoicesModeAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesModeAsync(SessionId, cancellationToken);
        }

        public Task RemovePartChoicesByComponentAsync(string componentGuid,
            CancellationToken cancellationToken = default)
        {
            return baseClient.RemovePartChoicesByComponentAsync(SessionId, componentGuid, cancellationToken);
        }

        /// <summary>
        /// Removes by several GUIDs at once; the sequence is passed through unchanged, so an empty
        /// sequence goes to the wrapped client as is.
        /// </summary>
        public Task RemovePartChoicesByMultipleComponentsAsync(IEnumerable<string> componentGuids,
            CancellationToken cancellationToken = default)
        {
            return baseClient.RemovePartChoicesByMultipleComponentsAsync(SessionId, componentGuids, cancellationToken);
        }
        
        public Task<int> GetPartChoicesCountAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartChoicesCountAsync(SessionId, cancellationToken);
        }

        /// <summary>
        /// The name differs from the call it makes: this forwards to GetPartExtraDataAsync and
        /// passes requestAllParameters through unchanged.
        /// </summary>
        public Task<GetPartExtraDataResponse> GetAvailablePartExtraDataAsync(bool requestAllParameters, CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartExtraDataAsync(SessionId, requestAllParameters, cancellationToken);
        }

        public Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(QueryPartExtraParametersRequest request, CancellationToken cancellationToken = default)
        {
            return baseClient.QueryExtraParametersAsync(SessionId, request, cancellationToken);
        }

        /// <summary>
        /// Status queries use their own request type and wrapped method, separate from
        /// QueryExtraParametersAsync above.
        /// </summary>
        public Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken = default)
        {
            return baseClient.QueryExtraParametersStatusAsync(SessionId, request, cancellationToken);
        }
        
        public Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartSourcesOptionsAsync(SessionId, cancellationToken);
        }
        
        public Task<List<PartSource>> GetActiveSuppliersAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetActiveSuppliersAsync(SessionId, cancellationToken);
        }
        
        public Task<List<PartSource>> GetPartSourcesAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartSourcesAsync(SessionId, cancellationToken);
        }
        
        public Task<PartSourceOptions> GetPartSourceOptionsAsync(string partSourceGuid,
            CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartSourceOptionsAsync(SessionId, partSourceGuid, cancellationToken);
        }

        /// <summary>
        /// The options object is forwarded without any check here; validation, if any, happens in
        /// the wrapped client or the service.
        /// </summary>
        public Task UpsertPartSourceOptionsAsync(PartSourceOptions supplierOption,
            CancellationToken cancellationToken = default)
        {
            return baseClient.UpsertPartSourceOptionsAsync(SessionId, supplierOption, cancellationToken);
        }

        public Task<PartSource> GetPartSourceAsync(string partSourceGuid, CancellationToken cancellationToken = default)
        {
            return baseClient.GetPartSourceAsync(SessionId, partSourceGuid, cancellationToken);
        }

        public Task<string> UpsertPartSourceAsync(PartSource partSource, CancellationToken cancellationToken = default)
        {
            // The string result of the wrapped upsert is returned unchanged.
            return baseClient.UpsertPartSourceAsync(SessionId, partSource, cancellationToken);
        }

        public Task RemovePartSourceAsync(string partSourceGuid, CancellationToken cancellationToken = default)
        {
            return baseClient.RemovePartSourceAsync(SessionId, partSourceGuid, cancellationToken);
        }

        public Task ChangePartSourceStateAsync(string partSourceGuid, bool activeState,
            CancellationToken cancellationToken = default)
        {
            // activeState is forwarded as given, so both activating and deactivating go through
            // this one wrapped method.
            return baseClient.ChangePartSourceStateAsync(SessionId, partSourceGuid, activeState, cancellationToken);
        }
        
        public Task<UserPermissions> GetCurrentUserPermissionsAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.GetCurrentUserPermissionsAsync(SessionId, cancellationToken);
        }
        
        public Task<bool> HasOperationPartChoiceManagementAsync(CancellationToken cancellationToken = default)
        {
            return baseClient.HasOperationPartChoiceManagementAsync(SessionId, cancellationToken);
        }
        
        /// <summary>
        /// The item GUIDs are forwarded unchanged, and the per-component access list comes back
        /// from the wrapped client as is.
        /// </summary>
        public Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default)
        {
            return baseClient.CanChangePartChoicesAsync(SessionId, guidOfItems, cancellationToken);
        }
    }
}
