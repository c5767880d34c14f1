/*
 * Implements the part catalog client contract for older servers by splitting calls across two
 * transports built from one service URL. Some calls build a request object and send it through the
 * inherited REST helpers (PostAsync, GetAsync) to fixed relative paths under PartChoices/api/v1.0.
 * Others pass their arguments unchanged to a single WCF client that the constructor creates. The
 * constructor must finish before any call, because every forwarded operation reads the wcfClient
 * field it sets. Operations with no counterpart throw NotSupportedException, and the capability
 * query reports an empty list without contacting either transport.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck;
using Melnotro.Services.PartCatalog.Contracts.Dto.IdMappings;
using Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible
{
    /// <summary>
    /// Client that supports backward compatibility with older part catalog servers.
    /// Part choice changes, component dynamic data and part choices by component details go through the REST API,
    /// most other operations are forwarded to the WCF service and the remaining ones are not supported.
    /// </summary>
    public class PartCatalogWcfRestHybridClient : RestHttpClientEx, IPartCatalogClient
    {
        /// <summary>
        /// Set once in the constructor and never replaced. Every WCF-forwarded operation shares
        /// this instance, including the indirect path through GetCanChangePartChoicesAsync.
        /// </summary>
        private readonly IPartCatalogClient wcfClient;

        /// <summary>
        /// The same serviceUrl feeds both transports. The base REST client gets it as given, with
        /// "unversioned" and the optional timeout. The WCF client gets it with the .svc path
        /// appended. requestTimeout is not passed to the WCF client here.
        /// </summary>
        public PartCatalogWcfRestHybridClient(string serviceUrl, TimeSpan? requestTimeout = null) :
            base(serviceUrl, "unversioned", requestTimeout)
        {
            // This runs after the base constructor, which has already received serviceUrl. Null,
            // empty or whitespace-only values are rejected here, before GetWcfServiceUrl calls
            // TrimEnd on them.
            if (string.IsNullOrWhiteSpace(serviceUrl))
            {
                throw new ArgumentException($"{nameof(serviceUrl)} should not be empty.", nameof(serviceUrl));
            }

            // Built only after the URL check passes, so the WCF client never receives a blank
            // address; its address is the REST base address plus the service file path.
            wcfClient = new PartCatalogWcfOnlyClient(GetWcfServiceUrl(serviceUrl));
        }

        /// <summary>
        /// Sends all changes as one batch to the REST upsert endpoint. The task from PostAsync is
        /// returned without awaiting, so HTTP failures and cancellation surface when the caller
        /// awaits it.
        /// </summary>
        public Task UpsertPartChoicesAsync(string sessionId, IEnumerable<PartChoiceChange> partChoiceChanges, CancellationToken cancellationToken)
        {
            // ToArray enumerates the changes exactly once, here, so a lazy sequence is evaluated
            // before sending. A null sequence throws ArgumentNullException at the call itself, not
            // inside the returned task.
            var request = new UpsertPartChoicesRequest
            {
                PartChoiceChanges = partChoiceChanges.ToArray()
            };
            // No globalSessionId is sent to this endpoint. sessionId and cancellationToken are
            // passed by name, which leaves any other optional PostAsync parameters at their
            // defaults.
            return PostAsync("PartChoices/api/v1.0/Upsert", request, sessionId: sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// REST overload keyed by ComponentGetDetails rather than bare GUIDs. It is async because
        /// the list the server returns has to be wrapped in the response type.
        /// </summary>
        public async Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, string globalSessionId, IEnumerable<ComponentGetDetails> components, IEnumerable<string> options, CancellationToken cancellationToken)
        {
            // Both sequences are copied to arrays, so components and options must be non-null.
            // Empty sequences still produce a request, with empty arrays.
            var request = new GetComponentDynamicDataRequest
            {
                Components = components.ToArray(),
                Options = options.ToArray()
            };
            // The endpoint replies with a bare list. This is the one REST call in the class that
            // forwards a caller-supplied globalSessionId.
            var result = await PostAsync<GetComponentDynamicDataRequest, List<ComponentDynamicData>>("PartChoices/api/v1.0/ComponentDynamicData/Get", request, sessionId, globalSessionId, cancellationToken);
            // Results holds the list exactly as PostAsync produced it; nothing is filtered or
            // reordered.
            return new GetComponentDynamicDataResponse { Results = result };
        }

        /// <summary>
        /// GUID-based overload. Unlike the ComponentGetDetails overload above it goes over WCF, so
        /// the overload a caller picks decides the transport.
        /// </summary>
        public Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, IEnumerable<string> componentsGuids,
            IEnumerable<string> options, CancellationToken cancellationToken)
        {
            return wcfClient.GetComponentDynamicDataAsync(sessionId, componentsGuids, options, cancellationToken);
        }

        /// <summary>
        /// Reuses the dynamic-data request type as the body and sets only Components, so Options
        /// keeps its default. globalSessionId is passed explicitly as null.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId,
            IEnumerable<ComponentGetDetails> components, CancellationToken cancellationToken)
        {
            var request = new GetComponentDynamicDataRequest { Components = components.ToArray() };
            // Posts to the plain Get path, which returns the part choices directly as a list. The
            // task is returned without awaiting.
            return PostAsync<GetComponentDynamicDataRequest, List<PartChoice>>("PartChoices/api/v1.0/Get", request, sessionId, null, cancellationToken);
        }

        /// <summary>
        /// The same query keyed by GUID strings is served by WCF instead of REST.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId,
            IEnumerable<string> componentGuids, CancellationToken cancellationToken)
        {
            return wcfClient.GetPartChoicesByMultipleComponentsAsync(sessionId, componentGuids, cancellationToken);
        }

        /// <summary>
        /// Lookups by part identifier, batch and single, are forwarded to WCF with the caller's
        /// token, or the default token when it is omitted.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(string sessionId,
            IEnumerable<PartIdentifier> partIdentifiers, CancellationToken cancellationToken = default)
        {
            return wcfClient.GetPartChoicesByPartIdentifiersAsync(sessionId, partIdentifiers, cancellationToken);
        }

        public Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(string sessionId,
            PartIdentifier partIdentifier, CancellationToken cancellationToken = default)
        {
            return wcfClient.GetPartChoicesByPartIdentifierAsync(sessionId, partIdentifier, cancellationToken);
        }

        /// <summary>
        /// Reads the mode over REST with a GET and unwraps the Mode property from the response
        /// object.
        /// </summary>
        public async Task<PartChoicesMode> GetPartChoicesModeAsync(string sessionId,
            CancellationToken cancellationToken)
        {
            var response = await GetAsync<PartChoicesModeResponse>("PartChoices/api/v1.0/Mode", sessionId, cancellationToken);
            var mode = response.Mode;

            return mode;
        }

        /// <summary>
        /// Removals, single-component lookups, modified-since queries and counting all go to WCF.
        /// The WCF client's own task is returned, so its exceptions and cancellation pass through
        /// unchanged.
        /// </summary>
        public Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid,
            CancellationToken cancellationToken)
        {
            return wcfClient.RemovePartChoicesByComponentAsync(sessionId, componentGuid, cancellationToken);
        }

        public Task RemovePartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<string> componentGuids,
            CancellationToken cancellationToken)
        {
            return wcfClient.RemovePartChoicesByMultipleComponentsAsync(sessionId, componentGuids, cancellationToken);
        }

        public Task<List<PartChoice>> GetPartChoicesByComponentAsync(string sessionId, string componentGuid,
            CancellationToken cancellationToken)
        {
            return wcfClient.GetPartChoicesByComponentAsync(sessionId, componentGuid, cancellationToken);
        }

        /// <summary>
        /// dateTime is handed to WCF as given; no time-zone conversion or rounding happens here.
        /// </summary>
        public Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(string sessionId, DateTime dateTime,
            CancellationToken cancellationToken)
        {
            return wcfClient.GetComponentsWithPartChoicesModifiedAfterDateAsync(sessionId, dateTime, cancellationToken);
        }

        public Task<int> GetPartChoicesCountAsync(string sessionId, CancellationToken cancellationToken)
        {
            // The count comes straight from WCF; nothing is cached in this class.
            return wcfClient.GetPartChoicesCountAsync(sessionId, cancellationToken);
        }

        // IPartCatalogPartExtraDataClient implementation

        public Task<GetPartExtraDataResponse?> GetPartExtraDataAsync(string sessionId, bool requestsAllParameters, CancellationToken cancellationToken)
        {
            // These methods are not async, so the NotSupportedException is thrown at the call
            // itself, before any Task exists. Code that keeps the task to await later sees the
            // failure at the call site instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Extra-parameter queries, including the all-parameters and status variants, have no REST
        /// or WCF path here and fail the same way.
        /// </summary>
        public Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(string sessionId, QueryPartExtraParametersRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<QueryPartExtraParametersResponse> QueryAllExtraParametersAsync(string sessionId, QueryAllPartExtraParametersRequest request, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(string sessionId, QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<QueryPartExtraPartsResponse> QueryExtraPartsAsync(string sessionId, QueryPartExtraPartsRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The provider settings, availability settings, trial activation and category methods
        /// below are also unsupported. Request objects passed to them are never read.
        /// </summary>
        public Task<SiliconExpertSettingsResponse> GetSiliconExpertSettingsAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task SaveSiliconExpertSettingsAsync(string sessionId, SiliconExpertSettingsRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetAvailabilitySettingsResponse> GetSiliconExpertAvailabilitySettingsAsync(string sessionId, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task SetSiliconExpertAvailabilitySettingsAsync(string sessionId, SetAvailabilitySettingsRequest request, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task ActivateSiliconExpertTrialCredentialsAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task ActivateZ2DataAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetPartExtraProviderCategoriesResponse> GetProviderPartCategoriesAsync(string sessionId, string providerId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        // IPartCatalogCapabilitiesClient implementation

        public Task<List<string>> GetCapabilitiesAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Completes at once with a new empty list, so a caller checking for any capability
            // finds none. Nothing is requested from either transport.
            return Task.FromResult(new List<string>());
        }

        // IPartCatalogPermissionsClient implementation

        public Task<Melnotro.Services.PartCatalog.Contracts.Dto.Permissions.UserPermissions> GetCurrentUserPermissionsAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Full permission sets are not available. The narrower part-choice permission checks
            // below go to WCF instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The part-choice management check is answered by the WCF service.
        /// </summary>
        public Task<bool> HasOperationPartChoiceManagementAsync(string sessionId, CancellationToken cancellationToken)
        {
            return wcfClient.HasOperationPartChoiceManagementAsync(sessionId, cancellationToken);
        }

        /// <summary>
        /// guidOfItems is forwarded unchanged, so per-item access results come only from WCF.
        /// </summary>
        public Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken)
        {
            return wcfClient.CanChangePartChoicesAsync(sessionId, guidOfItems, cancellationToken);
        }

        /// <summary>
        /// Calls this class's own CanChangePartChoicesAsync, so both names end at the same WCF
        /// operation and a change to one path affects the other.
        /// </summary>
        public Task<List<ComponentPartChoiceAccess>> GetCanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default)
        {
            return CanChangePartChoicesAsync(sessionId, guidOfItems, cancellationToken);
        }

        // IPartCatalogManufacturerPartsClient implementation

        public Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            // Single searches that take only a sessionId go to WCF. The overloads that add
            // globalSessionId, and every batch search, throw instead, so the overload chosen
            // decides whether the call works against an older server.
            return wcfClient.SearchPartByKeyWordAsync(sessionId, searchRequest, cancellationToken);
        }

        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            return wcfClient.SearchPartBySupplierPartNumberAsync(sessionId, searchRequest, cancellationToken);
        }

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            return wcfClient.SearchPartByManufacturerPartNumberAsync(sessionId, searchRequest, cancellationToken);
        }

        /// <summary>
        /// Overloads that take a supplier or manufacturer name and part number plus a
        /// PartSearchRequestBase are forwarded with all arguments unchanged.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string supplierName, string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
        {
            return wcfClient.SearchPartBySupplierPartNumberAsync(sessionId, supplierName, supplierPartNumber, searchRequest, cancellationToken);
        }

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
        {
            return wcfClient.SearchPartByManufacturerPartNumberAsync(sessionId, manufacturerName, manufacturerPartNumber, searchRequest, cancellationToken);
        }

        /// <summary>
        /// Batch searches by part number are not supported, with or without globalSessionId.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId, SearchPartsBySupplierPartNumberBatchRequest batchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The globalSessionId variants of the single searches throw, even though their
        /// sessionId-only counterparts above are forwarded.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId, string supplierName, string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId, string globalSessionId, SearchPartsBySupplierPartNumberBatchRequest batchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, string globalSessionId, SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Batch lookups by ID and by normalized part number are not supported.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByIdsAsync(string sessionId, string globalSessionId, SearchPartsByIdsBatchRequest batchRequest, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartSearchResponse>> SearchPartsByNormalizedMpnsAsync(string sessionId, string globalSessionId, SearchPartsByNormalizedMpnsRequest batchRequest, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Alternative-part queries, by part ID or by manufacturer and part number, have no path
        /// here; limit is never read.
        /// </summary>
        public Task<List<PartAlternative>> GetPartAlternativesByPartIdAsync(string sessionId, string partSourceGuid, string partId, int? limit, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<List<PartAlternative>> GetPartAlternativesByMpnAsync(string sessionId, string partSourceGuid, string manufacturerName, string manufacturerPartNumber, int? limit, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        // IPartCatalogPartSourcesClient implementation

        public Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Listing part sources, their options, and creating, updating or removing them go
            // entirely to WCF. GUID strings and option objects are passed through without checks
            // here.
            return wcfClient.GetPartSourcesOptionsAsync(sessionId, cancellationToken);
        }

        public Task<List<PartSource>> GetActiveSuppliersAsync(string sessionId, CancellationToken cancellationToken)
        {
            return wcfClient.GetActiveSuppliersAsync(sessionId, cancellationToken);
        }

        public Task<List<PartSource>> GetPartSourcesAsync(string sessionId, CancellationToken cancellationToken)
        {
            return wcfClient.GetPartSourcesAsync(sessionId, cancellationToken);
        }

        public Task<PartSourceOptions> GetPartSourceOptionsAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            return wcfClient.GetPartSourceOptionsAsync(sessionId, partSourceGuid, cancellationToken);
        }

        public Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOptions, CancellationToken cancellationToken)
        {
            return wcfClient.UpsertPartSourceOptionsAsync(sessionId, supplierOptions, cancellationToken);
        }

        public Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            return wcfClient.GetPartSourceAsync(sessionId, partSourceGuid, cancellationToken);
        }

        /// <summary>
        /// The string result from WCF is returned as is.
        /// </summary>
        public Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource, CancellationToken cancellationToken)
        {
            return wcfClient.UpsertPartSourceAsync(sessionId, partSource, cancellationToken);
        }

        public Task RemovePartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            return wcfClient.RemovePartSourceAsync(sessionId, partSourceGuid, cancellationToken);
        }

        /// <summary>
        /// activeState is forwarded unchanged; no local state is updated.
        /// </summary>
        public Task ChangePartSourceStateAsync(string sessionId, string partSourceGuid, bool activeState, CancellationToken cancellationToken)
        {
            return wcfClient.ChangePartSourceStateAsync(sessionId, partSourceGuid, activeState, cancellationToken);
        }

        public Task<List<CustomPricingProviderInfo>> GetPartSourceCustomPricesProvidersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            // Custom pricing provider management and credential handling are not supported.
            // Credentials passed to these methods are never sent anywhere by this class.
            throw new NotSupportedException();
        }

        public Task<CustomPricingProviderInfo> GetPartSourceCustomPricesProviderAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task SetPartSourceCustomPricesProviderEnabledAsync(string sessionId, string partSourceGuid, string providerKey, bool enabled, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<CustomPricingApiCredentialsPublicInfo?> GetPartSourceCustomPricesProviderCredentials(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task SetPartSourceCustomPricesProviderCredentialsAsync(string sessionId, string partSourceGuid, string providerKey, CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<TestResults> TestPartSourceCustomPricesProviderCredentialsAsync(string sessionId, string globalSessionId, string partSourceGuid, string providerKey, CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task RemovePartSourceCustomPricesProviderCredentialsAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Called from the constructor with a non-blank URL. Every trailing slash is trimmed first,
        /// so the result has no double slash: "base/" and "base//" both give
        /// "base/PartCatalogService.svc".
        /// </summary>
        private string GetWcfServiceUrl(string serviceUrl)
        {
            return serviceUrl.TrimEnd('/') + "/PartCatalogService.svc";
        }

        // IPartCatalogLifecyclesClient implementation

        public Task<GetPartLifecyclesResponse> GetPartLifecyclesAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Lifecycle data has no counterpart on this path.
            throw new NotSupportedException();
        }

        // IPartCatalogAppLicensesClient implementation

        public Task DeliverAppLicenseDataToWorkspacesAsync(string globalSessionId, DeliverAppLicenseDataToWorkspacesRequest request, CancellationToken cancellationToken)
        {
            // Delivering licence data takes only a globalSessionId and is not supported.
            throw new NotSupportedException();
        }

        // IPartCatalogPartHealthCheckClient implementation

        public Task<GetHealthCheckDefinitionsResponse> GetHealthCheckDefinitionsAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Health-check definitions, states, results, categories and providers all throw.
            // Nothing is cached or defaulted locally.
            throw new NotSupportedException();
        }

        public Task<GetHealthCheckStatesResponse> GetDefaultHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetHealthCheckStatesResponse> GetHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetHealthCheckDefinitionsStatesResponse> GetHealthCheckDefinitionsStatesAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task SetHealthCheckStatesAsync(string sessionId, SetHealthCheckStatesRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(string sessionId, GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetHealthCheckCategoriesResponse> GetHealthCheckCategoriesAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<GetHealthCheckProvidersResponse> GetHealthCheckProvidersAsync(string sessionId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Supplier lists per part source are not supported, unlike the part source calls above
        /// that reach WCF.
        /// </summary>
        public Task<List<SupplierInfo>> GetPartSourceSuppliersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        // IPartCatalogIdMappingsClient implementation

        public Task<GetOctopartIdsByAlnevioIdsResponse> GetOctopartIdsByAlnevioIdsAsync(string sessionId, GetOctopartIdsByAlnevioIdsRequest request, CancellationToken cancellationToken)
        {
            // Mapping part IDs between catalogs is not supported.
            throw new NotSupportedException();
        }

        // IPartCatalogCustomPartClient implementation

        public Task<List<CustomPartTimestamp>> GetTimeStampsAsync(string sessionId, string partSourceName, CancellationToken cancellationToken)
        {
            // Custom part timestamps, storage, cleanup, deletion and lookup by normalized part
            // number all throw NotSupportedException at the call.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The parts list is neither read nor validated before the exception is thrown.
        /// </summary>
        public Task<List<CustomPartResult>> StorePartsAsync(string sessionId, string partSourceName, List<CustomPart> parts, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task CleanPartsSourceAsync(string sessionId, string partSourceName, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<List<CustomPartResult>> DeletePartsAsync(string sessionId, string partSourceName, List<CustomPartTimestamp> parts, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Task<List<CustomPartWithPartSource>> GetCustomPartsByNormalizedMpnsAsync(string sessionId, SearchCustomPartByNormalizedMpnsRequest request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }
    }
}
