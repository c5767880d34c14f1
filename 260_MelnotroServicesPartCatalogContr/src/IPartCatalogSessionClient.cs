/*
 * Session-bound client combining part search, component dynamic data, part choice reads and
 * writes, part extra data queries, part source management and permission checks. Its methods take
 * no session id argument, unlike the per-service client interfaces, and the instance exposes
 * settable SessionId and GlobalSessionId properties instead. Several reads come in overload pairs,
 * one taking component or identifier objects and one taking bare guid strings.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Services.PartCatalog.Contracts.Dto.Permissions;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public interface IPartCatalogSessionClient
    {
        /// <summary>
        /// Settable, so one client instance can be pointed at a different session between calls.
        /// </summary>
        string SessionId { get; set; }
        /// <summary>
        /// In the per-service interfaces a global session id is passed only to the activation and
        /// credential-test calls.
        /// </summary>
        string GlobalSessionId { get; set; }

        /// <summary>
        /// <para>Retrieves the list of capabilities names which are associated with the current product.</para>
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns><see cref="Task{TResult}"/> representing the result of asynchronous operation.</returns>
        Task<List<string>> GetCapabilitiesAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Takes a DateTime and returns component identifiers as strings; its cancellation token
        /// has no default, unlike most calls here.
        /// </summary>
        Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(System.DateTime dateTime, CancellationToken cancellationToken);

        /// <summary>Searches part by key word (MPN, SPN, description etc.)</summary>
        Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>Searches part by SPN</summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>Searches part by MPN</summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Overload of the SPN search taking supplier name and part number as separate strings,
        /// with the remaining options in a PartSearchRequestBase.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string supplierName, string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Same pattern for MPN: manufacturer name and number as strings, other options in the base
        /// request.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Both overloads return GetComponentDynamicDataResponse; this one takes
        /// ComponentGetDetails, the next takes bare component guids.
        /// </summary>
        Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(IEnumerable<ComponentGetDetails> components, IEnumerable<string> options, CancellationToken cancellationToken = default(CancellationToken));
        
        Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(IEnumerable<string> componentsGuids, IEnumerable<string> options, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// As with dynamic data, part choices can be fetched with ComponentGetDetails objects or
        /// with guid strings; both overloads return a flat List of PartChoice.
        /// </summary>
        Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(IEnumerable<ComponentGetDetails> components, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(IEnumerable<string> componentGuids, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Single-component form of the lookups above.
        /// </summary>
        Task<List<PartChoice>> GetPartChoicesByComponentAsync(string componentGuid, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(IEnumerable<PartIdentifier> partIdentifiers, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Single-identifier form of GetPartChoicesByPartIdentifiersAsync.
        /// </summary>
        Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(PartIdentifier partIdentifier, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Applies a batch of PartChoiceChange entries in one call and returns no result.
        /// </summary>
        Task UpsertPartChoicesAsync(IEnumerable<PartChoiceChange> partChoiceChanges, CancellationToken cancellationToken = default(CancellationToken));
        
        /// <summary>
        /// Returns the configured PartChoicesMode, whose zero value is ItemBased.
        /// </summary>
        Task<PartChoicesMode> GetPartChoicesModeAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task RemovePartChoicesByComponentAsync(string componentGuid, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Batch form of RemovePartChoicesByComponentAsync.
        /// </summary>
        Task RemovePartChoicesByMultipleComponentsAsync(IEnumerable<string> componentGuids, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a count as an int rather than the choices themselves.
        /// </summary>
        Task<int> GetPartChoicesCountAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Session-bound counterpart of GetPartExtraDataAsync in the extra data client, with the
        /// same requestAllParameters default of false.
        /// </summary>
        Task<GetPartExtraDataResponse> GetAvailablePartExtraDataAsync(bool requestAllParameters=false, CancellationToken cancellationToken=default(CancellationToken));

        Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(QueryPartExtraParametersRequest request, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Only the query and status calls of the extra data client are mirrored here;
        /// QueryAllExtraParametersAsync, QueryExtraPartsAsync and the provider settings calls are
        /// not.
        /// </summary>
        Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));

        //Part Source
        Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The part source calls mirror the first nine methods of IPartCatalogPartSourcesClient
        /// without the sessionId argument; the custom pricing and supplier calls are not mirrored.
        /// </summary>
        Task<List<PartSource>> GetActiveSuppliersAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<List<PartSource>> GetPartSourcesAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<PartSourceOptions> GetPartSourceOptionsAsync(string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));
        Task UpsertPartSourceOptionsAsync(PartSourceOptions supplierOption, CancellationToken cancellationToken = default(CancellationToken));
        
        Task<PartSource> GetPartSourceAsync(string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));

        Task<string> UpsertPartSourceAsync(PartSource partSource, CancellationToken cancellationToken = default(CancellationToken));

        Task RemovePartSourceAsync(string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));

        Task ChangePartSourceStateAsync(string partSourceGuid, bool activeState, CancellationToken cancellationToken = default(CancellationToken));
        
        /// <summary>
        /// The permission calls mirror IPartCatalogPermissionsClient without sessionId;
        /// GetCanChangePartChoicesAsync has no counterpart here.
        /// </summary>
        Task<UserPermissions> GetCurrentUserPermissionsAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> HasOperationPartChoiceManagementAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default(CancellationToken));
    }
}
