/*
 * Wraps the part catalog REST service in one typed client, turning each call into an HTTP request
 * through the inherited GetAsync, PostAsync, PutAsync and DeleteAsync helpers and handing back the
 * deserialized DTOs. Each method builds a relative path, either as a literal, by string
 * concatenation or from the Endpoints helpers, and builds either query pairs or a request body. It
 * then forwards the session id and, where given, a global session id. The class holds no state of
 * its own beyond what the base client keeps, so calls are independent and can be made in any
 * order. Most overloads that omit the global session id delegate to a fuller overload with null. A
 * few methods reshape results: they return an empty list for a 404 or a null list, wrap a list in
 * a response object, or turn a service fault into a test result.
 */
using Melnotro.Rest.Http;
using Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.Components;
using Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck;
using Melnotro.Services.PartCatalog.Contracts.Dto.IdMappings;
using Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle;
using Melnotro.Services.PartCatalog.Contracts.Dto.ManufacturerParts;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Services.PartCatalog.Contracts.Dto.Permissions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// A single class implements every part catalog client interface, so one instance can be
    /// injected wherever any of those narrower interfaces is required. Each region below groups the
    /// members of one interface, and all of them send their requests through the same base
    /// connection.
    /// </summary>
    public class PartCatalogClient : RestHttpClientEx,
        IPartCatalogClient,
        IPartCatalogPartChoicesClient,
        IPartCatalogPartExtraDataClient,
        IPartCatalogCapabilitiesClient,
        IPartCatalogPermissionsClient,
        IPartCatalogManufacturerPartsClient,
        IPartCatalogPartSourcesClient,
        IPartCatalogComponentsClient,
        IPartCatalogLifecyclesClient,
        IPartCatalogAppLicensesClient,
        IPartCatalogPartHealthCheckClient,
        IPartCatalogIdMappingsClient,
        IPartCatalogCustomPartClient
    {
        #region Infrastructure

        /// <summary>
        /// Builds the client from a bare service URL and an optional timeout, passing the other
        /// base constructor arguments as fixed values. A null timeout is handed to the base
        /// unchanged.
        /// </summary>
        public PartCatalogClient(string componentsServiceUrl, TimeSpan? requestTimeout = null) : base(componentsServiceUrl,
            "1.0", requestTimeout, null, null)
        {
        }

        /// <summary>
        /// Builds the client from a settings object and an HttpClient supplied by the caller, both
        /// passed straight to the base constructor, for use when the host manages the HttpClient
        /// instance.
        /// </summary>
        public PartCatalogClient(PartCatalogClientSettings settings, HttpClient httpClient) : base(settings, httpClient)
        {
        }

        #endregion

        #region IPartCatalogAppLicensesClient

        /// <summary>
        /// Unlike most calls here, this one sends only the global session id and no session id. The
        /// request body is posted as-is and no response body is read.
        /// </summary>
        public Task DeliverAppLicenseDataToWorkspacesAsync(string globalSessionId,
            DeliverAppLicenseDataToWorkspacesRequest request, CancellationToken cancellationToken) =>
                PostAsync("AppLicenses/Deliver", request, globalSessionId, cancellationToken: cancellationToken);

        #endregion

        #region IPartCatalogCapabilitiesClient

        /// <summary>
        /// Treats a missing Capabilities endpoint as "no capabilities" rather than an error, so
        /// callers can probe a service whether or not it supports this endpoint.
        /// </summary>
        public virtual async Task<List<string>> GetCapabilitiesAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Only a 404 status, as reported by GetStatusCode, is swallowed. Any other failure,
            // such as a 500 or a cancellation, propagates to the caller unchanged.
            try
            {
                return await GetAsync<List<string>>("Capabilities", sessionId, cancellationToken);
            }
            catch (Exception x) when(x.GetStatusCode() == HttpStatusCode.NotFound)
            {
                // A fresh empty list is returned rather than null, so callers can enumerate or
                // call Contains on the result without a null check.
                return new List<string>(); 
            }
        }
        
        #endregion

        #region IPartCatalogComponentsClient
        
        /// <summary>
        /// Asks the Components endpoint for the GUIDs of components whose part choices changed
        /// after the given instant, passed as a single query filter.
        /// </summary>
        public virtual async Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(string sessionId, DateTime dateTime, CancellationToken cancellationToken)
        {
            // The time is converted to UTC before formatting, so a local DateTime and its UTC
            // equivalent produce the same query value. The "o" round-trip format writes a full ISO
            // 8601 timestamp, which for a UTC value ends in 'Z'. A DateTime of kind Unspecified is
            // treated as local by ToUniversalTime.
            var query = new[]
            {
                new KeyValuePair<string, string>("PartChoiceModifiedAfter",
                    dateTime.ToUniversalTime().ToString("o"))
            };

            var result = await GetAsync<GetComponentsResponse>("Components", query, sessionId, cancellationToken);

            // A response whose ComponentsGuids is null is normalised to an empty list, so "nothing
            // modified" always comes back as an empty collection.
            return result.ComponentsGuids ?? new List<string>();
        }

        #endregion

        #region IPartCatalogCustomPartClient

        /// <summary>
        /// The PLM timestamps path comes from Endpoints and is built from the part source name. The
        /// result lists the timestamps the service holds for that source.
        /// </summary>
        public Task<List<CustomPartTimestamp>> GetTimeStampsAsync(string sessionId, string partSourceName, CancellationToken cancellationToken)
        {
            var path = Endpoints.PlmGetTimestamps(partSourceName);
            return GetAsync<List<CustomPartTimestamp>>(address: path, sessionId: sessionId, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Posts the whole list as a JSON array body to the same PLM parts path that
        /// DeletePartsAsync uses. Only the HTTP verb tells the two operations apart. No global
        /// session id is sent.
        /// </summary>
        public Task<List<CustomPartResult>> StorePartsAsync(string sessionId, string partSourceName, List<CustomPart> parts, CancellationToken cancellationToken)
        {
            var path = Endpoints.PlmParts(partSourceName);
            return PostWithArrayBodyAsync<CustomPart, List<CustomPartResult>>(address: path, requestBody: parts, sessionId: sessionId, globalSessionId: null, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Issues a DELETE with no body against the PLM clean path for the named part source. No
        /// per-part result is returned, unlike DeletePartsAsync.
        /// </summary>
        public Task CleanPartsSourceAsync(string sessionId, string partSourceName, CancellationToken cancellationToken)
        {
            var path = Endpoints.PlmClean(partSourceName);
            return DeleteAsync(address: path, sessionId: sessionId, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Sends the timestamps of the parts to delete as an array body on a DELETE request, and
        /// receives one CustomPartResult list back, the same result shape StorePartsAsync returns.
        /// </summary>
        public Task<List<CustomPartResult>> DeletePartsAsync(string sessionId, string partSourceName, List<CustomPartTimestamp> parts, CancellationToken cancellationToken)
        {
            var path = Endpoints.PlmParts(partSourceName);
            return DeleteWithArrayBodyAsync<CustomPartTimestamp, List<CustomPartResult>>(address: path, requestBody: parts, sessionId: sessionId, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Looks up custom parts across part sources by normalized MPNs. A POST carries the
        /// request, and each result is paired with its part source.
        /// </summary>
        public Task<List<CustomPartWithPartSource>> GetCustomPartsByNormalizedMpnsAsync(string sessionId, SearchCustomPartByNormalizedMpnsRequest request, CancellationToken cancellationToken)
        {
            var path = "/plm/get-by-normalized-mpns";
            return PostAsync<SearchCustomPartByNormalizedMpnsRequest, List<CustomPartWithPartSource>>(path, request, sessionId, cancellationToken: cancellationToken);
        }
        #endregion
        
        #region IPartCatalogIdMappingsClient

        /// <summary>
        /// Resolves one set of part ids to the other through a POST to the Endpoints-defined
        /// mapping path, with the request and response DTOs passed through unchanged.
        /// </summary>
        public Task<GetOctopartIdsByAlnevioIdsResponse> GetOctopartIdsByAlnevioIdsAsync(string sessionId, GetOctopartIdsByAlnevioIdsRequest request, CancellationToken cancellationToken) =>
            PostAsync<GetOctopartIdsByAlnevioIdsRequest, GetOctopartIdsByAlnevioIdsResponse>(Endpoints.GetOctopartIdsByAlnevioIds, request, sessionId, cancellationToken: cancellationToken);

        #endregion

        #region IPartCatalogManufacturerPartsClient
        /// <summary>
        /// The short overloads here add no logic. Each forwards to the overload that takes a global
        /// session id, passing null for it, so any change to search behaviour belongs in the fuller
        /// overloads below.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default) =>
            SearchPartByKeyWordAsync(sessionId, null, searchRequest, cancellationToken);

        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default) =>
            SearchPartBySupplierPartNumberAsync(sessionId, null, searchRequest, cancellationToken);

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default) =>
            SearchPartByManufacturerPartNumberAsync(sessionId, null, searchRequest, cancellationToken);

        /// <summary>
        /// Takes the supplier name and part number as separate arguments instead of reading
        /// SearchValue, and forwards with a null global session id.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId,
            string supplierName,
            string supplierPartNumber,
            PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default) =>
            SearchPartBySupplierPartNumberAsync(sessionId, null, supplierName, supplierPartNumber, searchRequest, cancellationToken);

        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default) =>
            SearchPartByManufacturerPartNumberAsync(sessionId, null, manufacturerName, manufacturerPartNumber, searchRequest, cancellationToken);

        /// <summary>
        /// The batch variant forwards with a null global session id to the overload that POSTs to
        /// get-by-mpns.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken) =>
            SearchPartsByManufacturerPartNumbersAsync(sessionId, null, batchRequest, cancellationToken);

        public Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId,
            SearchPartsBySupplierPartNumberBatchRequest batchRequest,
            CancellationToken cancellationToken = default) =>
            SearchPartsBySupplierPartNumbersAsync(sessionId, null, batchRequest, cancellationToken);

        /// <summary>
        /// Supplier part number lookups in bulk go as a POST body rather than as query parameters,
        /// which avoids long query strings for large batches.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId, string globalSessionId,
            SearchPartsBySupplierPartNumberBatchRequest batchRequest,
            CancellationToken cancellationToken = default)
        {
            const string path = "ManufacturerParts/get-by-spns";

            return PostAsync<SearchPartsBySupplierPartNumberBatchRequest, List<PartSearchResponse>>(
                path, batchRequest, sessionId, globalSessionId, cancellationToken);
        }

        /// <summary>
        /// Every single-part search in this region GETs the same ManufacturerParts address. They
        /// differ only in which query key carries the search text: Keyword here, SupplierPartNumber
        /// or ManufacturerPartNumber in the others.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            // A null request does not throw. It sends an unfiltered GET to ManufacturerParts with
            // no query parameters, so paging, filter and options all fall back to whatever the
            // service defaults are.
            if (searchRequest == null)
            {
                return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                    queryParameters: null,
                    sessionId: sessionId,
                    globalSessionId: globalSessionId,
                    cancellationToken: cancellationToken);
            }

            // The paging, filter and options pairs come first and the search key is appended last.
            // For PageSize 20, Offset 40 and Keyword "abc", the query holds PageSize=20,
            // Offset=40, Filter=…, any Options pairs, then Keyword=abc.
            var query = GetBasePartSearchRequestParameters(searchRequest);
            query.Add(new KeyValuePair<string, string>("Keyword", searchRequest.SearchValue));

            return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                queryParameters: query,
                sessionId: sessionId,
                globalSessionId: globalSessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Same flow as the keyword search, but the SearchValue is sent under the
        /// SupplierPartNumber key, so the service matches on supplier part numbers instead of free
        /// text.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            // As in the keyword search, a null request falls back to an unfiltered GET with no
            // query at all.
            if (searchRequest == null)
            {
                return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                    queryParameters: null,
                    sessionId: sessionId,
                    globalSessionId: globalSessionId,
                    cancellationToken: cancellationToken);
            }

            var query = GetBasePartSearchRequestParameters(searchRequest);
            query.Add(new KeyValuePair<string, string>("SupplierPartNumber", searchRequest.SearchValue));

            return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                queryParameters: query,
                sessionId: sessionId,
                globalSessionId: globalSessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Same flow again, with SearchValue sent under the ManufacturerPartNumber key.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
        {
            if (searchRequest == null)
            {
                return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                    queryParameters: null,
                    sessionId: sessionId,
                    globalSessionId: globalSessionId,
                    cancellationToken: cancellationToken);
            }

            var query = GetBasePartSearchRequestParameters(searchRequest);
            query.Add(new KeyValuePair<string, string>("ManufacturerPartNumber", searchRequest.SearchValue));

            return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                queryParameters: query,
                sessionId: sessionId,
                globalSessionId: globalSessionId,
                cancellationToken: cancellationToken);
        }
        
        /// <summary>
        /// The supplier name and part number come from the arguments, not from the request. The
        /// request, typed as the base class, supplies only paging, filter and options.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId,
            string supplierName,
            string supplierPartNumber,
            PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
        {
            // Even when the supplier name and part number are supplied, a null request drops them
            // and sends a query-less GET. Callers need a non-null request for the two values to
            // reach the service.
            if (searchRequest == null)
            {
                return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                    queryParameters: null,
                    sessionId: sessionId,
                    globalSessionId: globalSessionId,
                    cancellationToken: cancellationToken);
            }

            // Both SupplierName and SupplierPartNumber are added whatever their values, including
            // null or empty. How the base client encodes a null value is up to it.
            var query = GetBasePartSearchRequestParameters(searchRequest);
            query.Add(new KeyValuePair<string, string>("SupplierName", supplierName));
            query.Add(new KeyValuePair<string, string>("SupplierPartNumber", supplierPartNumber));

            return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                queryParameters: query,
                sessionId: sessionId,
                globalSessionId: globalSessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Mirrors the supplier overload above: the manufacturer name and part number come from the
        /// arguments, while paging, filter and options come from the request.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
        {
            // As with the supplier overload, a null request discards the manufacturer name and
            // part number and sends an unfiltered GET.
            if (searchRequest == null)
            {
                return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                    queryParameters: null,
                    sessionId: sessionId,
                    globalSessionId: globalSessionId,
                    cancellationToken: cancellationToken);
            }

            // ManufacturerName is added before ManufacturerPartNumber, after the shared paging and
            // filter pairs.
            var query = GetBasePartSearchRequestParameters(searchRequest);
            query.Add(new KeyValuePair<string, string>("ManufacturerName", manufacturerName));
            query.Add(new KeyValuePair<string, string>("ManufacturerPartNumber", manufacturerPartNumber));

            return GetAsync<List<PartSearchResponse>>(address: "ManufacturerParts",
                queryParameters: query,
                sessionId: sessionId,
                globalSessionId: globalSessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// MPN lookups in bulk go as a POST to get-by-mpns, the counterpart of the get-by-spns
        /// batch call above.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId,
            string globalSessionId,
            SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken)
        {
            const string path = "ManufacturerParts/get-by-mpns";

            return PostAsync<SearchPartsByManufacturerPartNumberBatchRequest, List<PartSearchResponse>>(path,
                batchRequest, sessionId, globalSessionId, cancellationToken);
        }

        /// <summary>
        /// Looks parts up by their ids in one POST. Only the path and the request type differ from
        /// the other batch lookups.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByIdsAsync(string sessionId, string globalSessionId, SearchPartsByIdsBatchRequest batchRequest, CancellationToken cancellationToken)
        {
            const string path = "ManufacturerParts/get-by-ids";

            return PostAsync<SearchPartsByIdsBatchRequest, List<PartSearchResponse>>(
                path, batchRequest, sessionId, globalSessionId, cancellationToken);
        }

        /// <summary>
        /// Batch lookup by normalized MPNs against the manufacturer parts endpoint, in contrast to
        /// the PLM variant in the custom part region.
        /// </summary>
        public Task<List<PartSearchResponse>> SearchPartsByNormalizedMpnsAsync(string sessionId, string globalSessionId, SearchPartsByNormalizedMpnsRequest batchRequest, CancellationToken cancellationToken)
        {
            const string path = "ManufacturerParts/get-by-normalized-mpns";

            return PostAsync<SearchPartsByNormalizedMpnsRequest, List<PartSearchResponse>>(
                path, batchRequest, sessionId, globalSessionId, cancellationToken);
        }

        /// <summary>
        /// Builds the query pairs every filtered search shares. The callers above already return
        /// early on a null request, so the null guard here only fires if a new caller skips that
        /// check.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetBasePartSearchRequestParameters(PartSearchRequestBase searchRequest)
        {
            if (searchRequest == null)
                throw new ArgumentNullException(nameof(searchRequest));

            // PageSize, Offset and Filter are always sent, even at their default values. Numbers
            // go out as their ToString text, so PageSize 50 becomes "50". Filter is written using
            // its own ToString.
            var parameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("PageSize", searchRequest.PageSize.ToString()),
                new KeyValuePair<string, string>("Offset", searchRequest.Offset.ToString()),
                new KeyValuePair<string, string>("Filter", searchRequest.Filter.ToString()),
            };

            // Each option becomes its own pair with the repeated key "Options". For Options ["a",
            // "b"] the query gets Options=a and Options=b. A null Options list adds nothing, while
            // an empty one also adds nothing.
            if (searchRequest.Options != null)
                parameters.AddRange(searchRequest.Options.Select(q => new KeyValuePair<string, string>("Options", q)));

            return parameters;
        }

        /// <summary>
        /// Builds the path from the "ManufacturerParts" segment, the part source GUID and the part
        /// id through Endpoints.CombinePath, and asks for alternatives to that part.
        /// </summary>
        public Task<List<PartAlternative>> GetPartAlternativesByPartIdAsync(string sessionId, string partSourceGuid, string partId, int? limit, CancellationToken cancellationToken)
        {
            var relativePath = Endpoints.CombinePath("ManufacturerParts", partSourceGuid, partId);
            var query = new List<KeyValuePair<string, string>>();
            // The limit pair is added only when a value is present. A null limit sends an empty
            // query, so the service default applies. A limit of 5 sends limit=5.
            if (limit.HasValue)
            {
                query.Add(new KeyValuePair<string, string>("limit", limit.ToString()));
            }
            return GetAsync<List<PartAlternative>>(relativePath, query, sessionId, cancellationToken);
        }

        /// <summary>
        /// Same as the id-based lookup, except the part is addressed by manufacturer name and part
        /// number as two path segments after the part source GUID.
        /// </summary>
        public Task<List<PartAlternative>> GetPartAlternativesByMpnAsync(string sessionId, string partSourceGuid, string manufacturerName, string manufacturerPartNumber, int? limit, CancellationToken cancellationToken)
        {
            var relativePath = Endpoints.CombinePath("ManufacturerParts", partSourceGuid, manufacturerName, manufacturerPartNumber);
            var query = new List<KeyValuePair<string, string>>();
            // As above, limit is optional and is written as its decimal text only when present.
            if (limit.HasValue)
            {
                query.Add(new KeyValuePair<string, string>("limit", limit.ToString()));
            }
            return GetAsync<List<PartAlternative>>(address: relativePath, query, sessionId, cancellationToken: cancellationToken);
        }
        #endregion

        #region IPartCatalogPartChoicesClient

        /// <summary>
        /// Wraps the changes in an UpsertPartChoicesRequest and POSTs them. ToArray enumerates the
        /// sequence once before sending, so a lazy query is evaluated here. A null sequence throws
        /// ArgumentNullException before any request is made.
        /// </summary>
        public Task UpsertPartChoicesAsync(string sessionId, IEnumerable<PartChoiceChange> partChoiceChanges, CancellationToken cancellationToken)
        {
            var request = new UpsertPartChoicesRequest()
            {
                PartChoiceChanges = partChoiceChanges.ToArray()
            };

            return PostAsync<UpsertPartChoicesRequest>("PartChoices/Upsert", request, sessionId, cancellationToken);
        }

        /// <summary>
        /// Fetches dynamic data for components described by ComponentGetDetails, with the caller's
        /// option names. Both sequences are materialised with ToArray, so neither may be null.
        /// </summary>
        public async Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId,
            string globalSessionId,
            IEnumerable<ComponentGetDetails> components, IEnumerable<string> options, CancellationToken cancellationToken)
        {
            var request = new GetComponentDynamicDataRequest()
            {
                Components = components.ToArray(),
                Options = options.ToArray(),
            };

            // The service returns a bare list. It is wrapped in a GetComponentDynamicDataResponse
            // so both overloads give callers the same response type.
            var results =
                await PostAsync<GetComponentDynamicDataRequest, List<ComponentDynamicData>>(
                    "PartChoices/ComponentDynamicData/Get", request, sessionId, globalSessionId, cancellationToken);

            return new GetComponentDynamicDataResponse { Results = results };
        }

        /// <summary>
        /// Variant keyed by component GUIDs instead of detail objects. It posts to getByComponents
        /// and sends no global session id.
        /// </summary>
        public async Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId,
            IEnumerable<string> componentsGuids, IEnumerable<string> options, CancellationToken cancellationToken)
        {
            var request = new GetComponentDynamicDataByComponentIdsRequest
            {
                ComponentGuids = componentsGuids.ToArray(),
                Options = options.ToArray()
            };

            var results = await PostAsync<GetComponentDynamicDataByComponentIdsRequest, List<ComponentDynamicData>>(
                "PartChoices/ComponentDynamicData/getByComponents", request, sessionId, cancellationToken: cancellationToken);

            return new GetComponentDynamicDataResponse { Results = results };
        }

        /// <summary>
        /// Reuses GetComponentDynamicDataRequest as the body but fills only Components, leaving
        /// Options unset, and posts it to PartChoices/Get.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId,
            IEnumerable<ComponentGetDetails> components, CancellationToken cancellationToken)
        {
            var request = new GetComponentDynamicDataRequest()
            {
                Components = components.ToArray(),
            };

            return PostAsync<GetComponentDynamicDataRequest, List<PartChoice>>("PartChoices/Get", request, sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// GUID-based counterpart that posts a GetPartChoicesByMultipleComponentIdsRequest to
        /// getByComponents. The single-component method below delegates here.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId,
            IEnumerable<string> componentGuids, CancellationToken cancellationToken)
        {
            var request = new GetPartChoicesByMultipleComponentIdsRequest
            {
                ComponentGuids = componentGuids.ToArray(),
            };

            return PostAsync<GetPartChoicesByMultipleComponentIdsRequest, List<PartChoice>>("PartChoices/getByComponents", request, sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Reads the Mode property from the response. A null response would fail here with a
        /// NullReferenceException rather than return a default mode.
        /// </summary>
        public async Task<PartChoicesMode> GetPartChoicesModeAsync(string sessionId, CancellationToken cancellationToken)
        {
            var response = await GetAsync<PartChoicesModeResponse>("PartChoices/Mode", sessionId, cancellationToken);
            return response.Mode;
        }

        /// <summary>
        /// Sends one GUID as a one-element array through the batch method, so single and batch
        /// lookups hit the same endpoint.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByComponentAsync(string sessionId, string componentGuid,
            CancellationToken cancellationToken)
        {
            return GetPartChoicesByMultipleComponentsAsync(sessionId, new[] { componentGuid }, cancellationToken);
        }

        /// <summary>
        /// Looks up part choices by part identifiers rather than components. The identifiers are
        /// materialised with ToArray and posted to getByPartIdentifiers.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(string sessionId,
            IEnumerable<PartIdentifier> partIdentifiers, CancellationToken cancellationToken = default)
        {
            var request = new GetPartChoicesByPartIdentifiersRequest
            {
                PartIdentifiers = partIdentifiers.ToArray(),
            };

            return PostAsync<GetPartChoicesByPartIdentifiersRequest, List<PartChoice>>("PartChoices/getByPartIdentifiers", request, sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Single-identifier convenience that wraps the identifier in a one-element array and
        /// delegates to the batch call.
        /// </summary>
        public Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(string sessionId, PartIdentifier partIdentifier, CancellationToken cancellationToken = default) =>
            GetPartChoicesByPartIdentifiersAsync(sessionId, new[] { partIdentifier }, cancellationToken);

        /// <summary>
        /// Sends a DELETE to PartChoices with one componentGuids query pair. Only the choices of
        /// that single component are targeted.
        /// </summary>
        public Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid,
            CancellationToken cancellationToken)
        {
            var query = new[]
            {
                new KeyValuePair<string, string>("componentGuids", componentGuid)
            };

            return DeleteAsync("PartChoices", query, sessionId, cancellationToken);
        }

        public Task RemovePartChoicesByMultipleComponentsAsync(string sessionId,
            IEnumerable<string> componentGuids, CancellationToken cancellationToken)
        {
            // Each GUID becomes a separate componentGuids pair, so three GUIDs produce three
            // repeated keys on one DELETE request. An empty sequence produces a DELETE with no
            // query parameters.
            var query = componentGuids.Select(q =>
                new KeyValuePair<string, string>("componentGuids", q)).ToArray();

            return DeleteAsync("PartChoices", query, sessionId, cancellationToken);
        }

        /// <summary>
        /// Returns only the PartChoicesCount field of the count response, as a plain int.
        /// </summary>
        public async Task<int> GetPartChoicesCountAsync(string sessionId, CancellationToken cancellationToken)
        {
            var response = await GetAsync<PartChoicesCountResponse>("PartChoices/count", sessionId, cancellationToken);
            return response.PartChoicesCount;
        }

        #endregion

        #region IPartCatalogPartExtraDataClient

        public Task<GetPartExtraDataResponse> GetPartExtraDataAsync(string sessionId, bool requestAllParameters,
            CancellationToken cancellationToken)
        {
            // The query key is taken from the parameter name via nameof, so renaming the parameter
            // changes the key sent to the service. bool.ToString writes "True" or "False",
            // capitalised.
            var query = new[]
            {
                new KeyValuePair<string, string>(nameof(requestAllParameters), requestAllParameters.ToString())
            };

            return GetAsync<GetPartExtraDataResponse>("PartExtraData/Providers", query, sessionId, cancellationToken);
        }

        /// <summary>
        /// The extra data query calls below are thin POSTs. Each passes its request DTO straight
        /// through and returns the service's response DTO without further handling.
        /// </summary>
        public Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(string sessionId,
            QueryPartExtraParametersRequest request, CancellationToken cancellationToken)
        {
            return PostAsync<QueryPartExtraParametersRequest, QueryPartExtraParametersResponse>("PartExtraData/Query/Parameters/Get", request,
                sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Same response type as QueryExtraParametersAsync, but it posts to the ".../Get/All" path
        /// with the request type that asks for every parameter.
        /// </summary>
        public Task<QueryPartExtraParametersResponse> QueryAllExtraParametersAsync(string sessionId,
            QueryAllPartExtraParametersRequest request, CancellationToken cancellationToken)
        {
            return PostAsync<QueryAllPartExtraParametersRequest, QueryPartExtraParametersResponse>("PartExtraData/Query/Parameters/Get/All", request,
                sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Posts a status request for extra parameters and returns the service's status response
        /// unchanged.
        /// </summary>
        public Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(string sessionId,
            QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken)
        {
            return PostAsync<QueryPartExtraParametersStatusRequest, QueryPartExtraParametersStatusResponse>("PartExtraData/Query/Parameters/Status/Get",
                request, sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Posts a parts query to PartExtraData/Query/Parts/Get and returns the response DTO as-is.
        /// </summary>
        public Task<QueryPartExtraPartsResponse> QueryExtraPartsAsync(string sessionId,
            QueryPartExtraPartsRequest request, CancellationToken cancellationToken)
        {
            return PostAsync<QueryPartExtraPartsRequest, QueryPartExtraPartsResponse>("PartExtraData/Query/Parts/Get", request, sessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Reads the settings for the "se" provider from PartExtraData/Providers/se/settings.
        /// SaveSiliconExpertSettingsAsync writes to the same path with PUT.
        /// </summary>
        public Task<SiliconExpertSettingsResponse> GetSiliconExpertSettingsAsync(string sessionId,
            CancellationToken cancellationToken)
        {
            return GetAsync<SiliconExpertSettingsResponse>("PartExtraData/Providers/se/settings", sessionId: sessionId,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Replaces the settings at the same path with a PUT. No response body is read.
        /// </summary>
        public Task SaveSiliconExpertSettingsAsync(string sessionId, SiliconExpertSettingsRequest request,
            CancellationToken cancellationToken)
        {
            return PutAsync("PartExtraData/Providers/se/settings", request, sessionId, cancellationToken);
        }

        /// <summary>
        /// Reads the availability settings from a sub-path of the provider settings. The setter
        /// below writes to the same path with POST rather than PUT.
        /// </summary>
        public Task<GetAvailabilitySettingsResponse> GetSiliconExpertAvailabilitySettingsAsync(string sessionId, CancellationToken cancellationToken = default) => GetAsync<GetAvailabilitySettingsResponse>("PartExtraData/Providers/se/settings/availability", sessionId: sessionId, cancellationToken: cancellationToken);

        /// <summary>
        /// Writes the availability settings with a POST, unlike the main settings, which use PUT.
        /// </summary>
        public Task SetSiliconExpertAvailabilitySettingsAsync(string sessionId, SetAvailabilitySettingsRequest request, CancellationToken cancellationToken = default) => PostAsync("PartExtraData/Providers/se/settings/availability", request, sessionId, cancellationToken);

        /// <summary>
        /// Passes no request body, only the path and both session ids. Both activation calls use
        /// this shape.
        /// </summary>
        public Task ActivateSiliconExpertTrialCredentialsAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken)
        {
            return PostAsync("PartExtraData/Providers/se/activate-trial", sessionId, globalSessionId, cancellationToken);
        }

        /// <summary>
        /// Same body-less POST as the trial activation, aimed at the z2data provider's activate
        /// path.
        /// </summary>
        public Task ActivateZ2DataAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken)
        {
            return PostAsync("PartExtraData/Providers/z2data/activate", sessionId, globalSessionId, cancellationToken);
        }

        public Task<GetPartExtraProviderCategoriesResponse> GetProviderPartCategoriesAsync(string sessionId, string providerId, CancellationToken cancellationToken)
        {
            // The provider id is appended to the path by plain concatenation, with no escaping
            // here. An empty query sequence is passed explicitly to select the GetAsync overload
            // that takes query parameters.
            return GetAsync<GetPartExtraProviderCategoriesResponse>(address: "PartExtraData/categories/" + providerId,
                queryParameters: Enumerable.Empty<KeyValuePair<string, string>>(),
                sessionId: sessionId,
                cancellationToken: cancellationToken);
        }

        #endregion

        #region IPartCatalogPartHealthCheckClient

        /// <summary>
        /// The health check calls in this region are one-line GETs or POSTs to fixed
        /// PartHealthChecks paths. None of them sends a global session id.
        /// </summary>
        public Task<GetHealthCheckDefinitionsResponse> GetHealthCheckDefinitionsAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckDefinitionsResponse>("PartHealthChecks/definitions", sessionId: sessionId, cancellationToken: cancellationToken);

        public Task<GetHealthCheckStatesResponse> GetDefaultHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckStatesResponse>("PartHealthChecks/states/default", sessionId: sessionId, cancellationToken: cancellationToken);

        public Task<GetHealthCheckStatesResponse> GetHealthCheckStatesAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckStatesResponse>("PartHealthChecks/states", sessionId: sessionId, cancellationToken: cancellationToken);

        public Task<GetHealthCheckDefinitionsStatesResponse> GetHealthCheckDefinitionsStatesAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckDefinitionsStatesResponse>("PartHealthChecks/definitions-states", sessionId: sessionId, cancellationToken: cancellationToken);

        /// <summary>
        /// Posts the new states as the body of the same PartHealthChecks/states path that
        /// GetHealthCheckStatesAsync reads with GET.
        /// </summary>
        public Task SetHealthCheckStatesAsync(string sessionId, SetHealthCheckStatesRequest request, CancellationToken cancellationToken) =>
            PostAsync("PartHealthChecks/states", requestBody: request, sessionId: sessionId, cancellationToken: cancellationToken);

        /// <summary>
        /// Only the results lookup takes its path from Endpoints rather than a literal, and it
        /// posts a request body instead of issuing a GET.
        /// </summary>
        public Task<GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(string sessionId, GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken) =>
            PostAsync<GetPartHealthCheckResultsRequest, GetPartHealthCheckResultsResponse>(Endpoints.HealthCheckGetResults, requestBody: request, sessionId: sessionId, cancellationToken: cancellationToken);

        public Task<GetHealthCheckCategoriesResponse> GetHealthCheckCategoriesAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckCategoriesResponse>("PartHealthChecks/categories", sessionId: sessionId, cancellationToken: cancellationToken);

        public Task<GetHealthCheckProvidersResponse> GetHealthCheckProvidersAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetHealthCheckProvidersResponse>("PartHealthChecks/providers", sessionId: sessionId, cancellationToken: cancellationToken);

        #endregion

        #region IPartCatalogPartSourcesClient

        /// <summary>
        /// Returns every part source. The methods below address a single source by appending its
        /// GUID to "PartSources/" with plain concatenation.
        /// </summary>
        public Task<List<PartSource>> GetPartSourcesAsync(string sessionId, CancellationToken cancellationToken)
        {
            return GetAsync<List<PartSource>>(address: "PartSources", sessionId: sessionId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Fetches one part source by GUID. The GUID goes into the path as given.
        /// </summary>
        public Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + partSourceGuid;
            return GetAsync<PartSource>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Posts the part source and returns the string the service sends back, with no global
        /// session id.
        /// </summary>
        public Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource, CancellationToken cancellationToken)
        {
            return PostAsync<PartSource, string>(address: "PartSources", requestBody: partSource, sessionId: sessionId, globalSessionId: null, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Toggles a part source by PUTting a small body that carries only IsActive to the source's
        /// isActive sub-resource.
        /// </summary>
        public Task ChangePartSourceStateAsync(string sessionId, string partSourceGuid, bool activeState, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + partSourceGuid + "/isActive";

            var request = new ChangePartSourceStateRequest
            {
                IsActive = activeState
            };

            return PutAsync(resource, request, sessionId, cancellationToken);
        }

        /// <summary>
        /// Sends a DELETE to the part source's own path and reads no response body.
        /// </summary>
        public Task RemovePartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + partSourceGuid;

            return DeleteAsync(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Reads the options of one part source from its options sub-resource.
        /// </summary>
        public Task<PartSourceOptions> GetPartSourceOptionsAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + partSourceGuid + "/options";
            return GetAsync<PartSourceOptions>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// The target path comes from the PartSourceGuid inside the options object itself, so that
        /// property must be set before the call. A null value would leave the GUID segment empty.
        /// </summary>
        public Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOption, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + supplierOption.PartSourceGuid + "/options";
            return PutAsync(resource, supplierOption, sessionId, cancellationToken);
        }

        /// <summary>
        /// Gets the options of all part sources from a fixed path, in contrast to the per-source
        /// call above.
        /// </summary>
        public Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(string sessionId, CancellationToken cancellationToken)
        {
            const string resource = "PartSources/options";

            return GetAsync<List<PartSourceOptions>>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Returns the sources listed under PartSources/suppliers, typed as PartSource like the
        /// full list.
        /// </summary>
        public Task<List<PartSource>> GetActiveSuppliersAsync(string sessionId, CancellationToken cancellationToken)
        {
            const string resource = "PartSources/suppliers";

            return GetAsync<List<PartSource>>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// The provider list comes from an Endpoints-built path. The per-provider calls below
        /// append "/" and the provider key to that same base, then an optional suffix such as
        /// /enabled or /credentials.
        /// </summary>
        public Task<List<CustomPricingProviderInfo>> GetPartSourceCustomPricesProvidersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid);

            return GetAsync<List<CustomPricingProviderInfo>>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Appends the provider key to the providers path and reads that single provider's info.
        /// </summary>
        public Task<CustomPricingProviderInfo> GetPartSourceCustomPricesProviderAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey;

            return GetAsync<CustomPricingProviderInfo>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// PUTs a body holding only Enabled to the provider's /enabled sub-path.
        /// </summary>
        public Task SetPartSourceCustomPricesProviderEnabledAsync(string sessionId, string partSourceGuid, string providerKey, bool enabled, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey + "/enabled";

            var request = new CustomPricingProviderEnabledRequest { Enabled = enabled };

            return PutAsync(resource, request, sessionId, cancellationToken);
        }

        /// <summary>
        /// Reads the credential info for one provider from its /credentials sub-path. Setting,
        /// testing and removing credentials use the same sub-path with other verbs.
        /// </summary>
        public Task<CustomPricingApiCredentialsPublicInfo> GetPartSourceCustomPricesProviderCredentials(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey + "/credentials";

            return GetAsync<CustomPricingApiCredentialsPublicInfo>(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Writes the credentials with a PUT to the same /credentials path the getter reads.
        /// </summary>
        public Task SetPartSourceCustomPricesProviderCredentialsAsync(string sessionId, string partSourceGuid, string providerKey, CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey + "/credentials";

            return PutAsync(resource, credentials, sessionId, cancellationToken);
        }

        /// <summary>
        /// Checks credentials without saving them by sending the same PUT as
        /// SetPartSourceCustomPricesProviderCredentialsAsync with testOnly=true added to the path.
        /// The outcome comes back as a TestResults value instead of an exception.
        /// </summary>
        public async Task<TestResults> TestPartSourceCustomPricesProviderCredentialsAsync(string sessionId, string globalSessionId, string partSourceGuid,
            string providerKey, CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey + "/credentials?testOnly=true";
            try
            {
                // If the PUT completes without throwing, the credentials are reported as valid.
                await PutAsync(resource, credentials, sessionId, globalSessionId, cancellationToken);
                return TestResults.SuccessResult;
            }
            catch (FaultException<DtoServiceException> ex)
            {
                // Only a FaultException carrying a DtoServiceException is turned into an error
                // result, using the fault's reason text as the message. Timeouts, cancellation and
                // other exceptions still propagate to the caller.
                return TestResults.ErrorResult(ex.Reason.ToString());
            }
        }

        /// <summary>
        /// Sends a DELETE to the same /credentials path and reads no response body.
        /// </summary>
        public Task RemovePartSourceCustomPricesProviderCredentialsAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken)
        {
            var resource = Endpoints.GetPartSourceCustomPricingProviders(partSourceGuid) + "/" + providerKey + "/credentials";

            return DeleteAsync(resource, sessionId, cancellationToken);
        }

        /// <summary>
        /// Lists the suppliers of one part source from its suppliers sub-resource.
        /// </summary>
        public Task<List<SupplierInfo>> GetPartSourceSuppliersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
        {
            var resource = "PartSources/" + partSourceGuid + "/suppliers";

            return GetAsync<List<SupplierInfo>>(resource, sessionId, cancellationToken);
        }

        #endregion

        #region IPartCatalogPermissionsClient

        /// <summary>
        /// Returns the whole permissions object for the current user.
        /// HasOperationPartChoiceManagementAsync builds on it.
        /// </summary>
        public Task<UserPermissions> GetCurrentUserPermissionsAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<UserPermissions>("Permissions", sessionId, cancellationToken);

        /// <summary>
        /// Fetches the full permissions and checks locally for one operation name, so every call
        /// makes a round trip. The result depends on the exact string "PartChoiceManagement" being
        /// in OperationPermissions.
        /// </summary>
        public async Task<bool> HasOperationPartChoiceManagementAsync(string sessionId, CancellationToken cancellationToken)
        {
            var operations = await this.GetCurrentUserPermissionsAsync(sessionId, cancellationToken);

            return operations.OperationPermissions.Contains("PartChoiceManagement");
        }

        /// <summary>
        /// Sends the component GUIDs as a list inside a POST body. GetCanChangePartChoicesAsync
        /// asks for the same data through a GET.
        /// </summary>
        public Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken)
        {
            var request = new GetComponentsPartChoiceAccessRequest()
            {
                ComponentGuids = guidOfItems.ToList()
            };

            return PostAsync<GetComponentsPartChoiceAccessRequest, List<ComponentPartChoiceAccess>>("Permissions/PartChoices/Get", request, sessionId, cancellationToken: cancellationToken);
        }

        public Task<List<ComponentPartChoiceAccess>> GetCanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default)
        {
            // GET variant of the access check. Each GUID becomes a repeated componentGuids query
            // pair, so long GUID lists lengthen the URL. The POST variant above avoids that.
            var request = guidOfItems.Select(q => new KeyValuePair<string, string>("componentGuids", q));
            return GetAsync<List<ComponentPartChoiceAccess>>("Permissions/PartChoices", queryParameters: request, sessionId: sessionId, cancellationToken: cancellationToken);
        }

        #endregion

        #region IPartCatalogLifecyclesClient

        /// <summary>
        /// Reads the lifecycle list with a plain GET to PartLifecycles and returns the response DTO
        /// unchanged.
        /// </summary>
        public Task<GetPartLifecyclesResponse> GetPartLifecyclesAsync(string sessionId, CancellationToken cancellationToken) =>
            GetAsync<GetPartLifecyclesResponse>("PartLifecycles", sessionId, cancellationToken);

        #endregion
    }
}
