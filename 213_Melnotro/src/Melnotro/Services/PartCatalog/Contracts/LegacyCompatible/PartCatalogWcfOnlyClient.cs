using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
using Melnotro.Services.PartCatalog.Contracts.Dto.Permissions;
using Melnotro.Services.PartCatalog.Contracts.Options;
using AutoMapper;

using CustomPartResult = Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts.CustomPartResult;

namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

#pragma warning disable CS0612
/// <summary>
/// Implements thirteen client interfaces at once, so any caller holding one of them can be handed
/// this adapter. Members of those interfaces that this adapter cannot serve still have to exist,
/// and they throw NotSupportedException instead of returning a value.
/// </summary>
public class PartCatalogWcfOnlyClient : 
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
    /// <summary>
    /// Only ever passed to the proxy constructor in GetPartCatalogWcfService. The constructor
    /// rejects blank values, but the URL's form is not checked here.
    /// </summary>
    private readonly string serviceUrl;
    /// <summary>
    /// Shared by every method. It converts contract DTOs to PartCatalogServiceProxy types before a
    /// call and converts proxy results back afterwards.
    /// </summary>
    private readonly IMapper mapper = DtoMapper.Instance;

    public PartCatalogWcfOnlyClient(string serviceUrl)
    {
        // Rejects null, empty and whitespace-only values, such as "   ", so every proxy created
        // later gets a non-blank URL.
        if (string.IsNullOrWhiteSpace(serviceUrl))
        {
            throw new ArgumentException(serviceUrl + " should not be empty.", nameof(serviceUrl));
        }
        
        this.serviceUrl = serviceUrl;
    }

    #region PartChoices

    /// <summary>
    /// The changes are mapped to a proxy array before the proxy is created, so an exception during
    /// mapping happens before any proxy exists.
    /// </summary>
    public async Task UpsertPartChoicesAsync(string sessionId, IEnumerable<PartChoiceChange> partChoiceChanges, CancellationToken cancellationToken)
    {
        var wcfPartChoices = mapper.Map<PartCatalogServiceProxy.PartChoiceChange[]>(partChoiceChanges);

        // With using var, the proxy is disposed only when the method finishes, after the awaited
        // call on the next line has completed.
        using var wcfClient = GetPartCatalogWcfService();
        await wcfClient.UpsertPartChoicesAsync(sessionId, wcfPartChoices);
    }

    #endregion

    #region Dynamic Data
    /// <summary>
    /// This overload takes ComponentGetDetails and a globalSessionId and is not served. Callers of
    /// this adapter must use the overload that takes component GUID strings.
    /// </summary>
    public Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, string globalSessionId, IEnumerable<ComponentGetDetails> components,
        IEnumerable<string> options, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }
    
    public async Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, IEnumerable<string> componentsGuids,
        IEnumerable<string> options, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // ToArray turns the lazy sequences into the arrays the proxy expects. A null sequence
        // would make ToArray throw ArgumentNullException before any request is sent.
        var wcfDynamicData = await wcfClient.GetComponentDynamicDataAsync(sessionId, componentsGuids.ToArray(), options.ToArray());
        return mapper.Map<GetComponentDynamicDataResponse>(wcfDynamicData);
    }
    #endregion

    #region Part Choices
    /// <summary>
    /// The overload that takes ComponentGetDetails objects is not served. The overload below, which
    /// takes GUID strings, is the one that reaches the service.
    /// </summary>
    public Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<ComponentGetDetails> components,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public async Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<string> componentGuids,
        CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Sends the GUIDs as an array and maps the proxy's result to a List of contract PartChoice
        // objects.
        var wcfResults = await wcfClient.GetPartChoicesByMultipleComponentsAsync(sessionId, componentGuids.ToArray());
        return mapper.Map<List<PartChoice>>(wcfResults);
    }

    public async Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(string sessionId,
        IEnumerable<PartIdentifier> partIdentifiers, CancellationToken cancellationToken = default)
    {
        // The whole sequence of identifiers is mapped to one proxy array and sent in a single
        // request.
        var wcfPartIdentifiers = mapper.Map<PartCatalogServiceProxy.PartIdentifier[]>(partIdentifiers);
        using var wcfClient = GetPartCatalogWcfService();
        // The proxy's operation for several identifiers is GetMultiplePartChoicesInfoAsync. Its
        // name differs from the contract method's name.
        var wcfResults = await wcfClient.GetMultiplePartChoicesInfoAsync(sessionId, wcfPartIdentifiers);
        return mapper.Map<List<PartChoice>>(wcfResults);
    }
    public async Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(string sessionId, PartIdentifier partIdentifier, CancellationToken cancellationToken = default)
    {
        // Maps a single identifier. The proxy's GetPartChoicesInfoAsync reply is still mapped to a
        // list, because one identifier can have several choices.
        var wcfPartIdentifier = mapper.Map<PartCatalogServiceProxy.PartIdentifier>(partIdentifier);
        using var wcfClient = GetPartCatalogWcfService();
        var wcfResults = await wcfClient.GetPartChoicesInfoAsync(sessionId, wcfPartIdentifier);
        return mapper.Map<List<PartChoice>>(wcfResults);
    }

    /// <summary>
    /// This is a constant answer with no service call. Callers always see ItemBased, the default
    /// mode, from this client.
    /// </summary>
    public Task<PartChoicesMode> GetPartChoicesModeAsync(string sessionId, CancellationToken cancellationToken) 
        => Task.FromResult(PartChoicesMode.ItemBased);

    public async Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Returns no value. Any exception from the proxy call passes straight to the caller.
        await wcfClient.RemovePartChoicesByComponentAsync(sessionId, componentGuid);
    }

    public async Task RemovePartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<string> componentGuids,
        CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Every GUID in the sequence is removed through one proxy call, not one call per
        // component.
        await wcfClient.RemovePartChoicesByMultipleComponentsAsync(sessionId, componentGuids.ToArray());
    }

    public async Task<List<PartChoice>> GetPartChoicesByComponentAsync(string sessionId, string componentGuid,
        CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // The reply is mapped to a List of contract PartChoice objects.
        var partChoices = await wcfClient.GetPartChoicesByComponentAsync(sessionId, componentGuid);
        return mapper.Map<List<PartChoice>>(partChoices);
    }

    public async Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(
        string sessionId, DateTime dateTime, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // ToUniversalTime converts a Local or Unspecified DateTime from the machine's local zone
        // and leaves a Utc value unchanged. For example, 10:00 local on a machine at UTC+2 is sent
        // as 08:00 UTC.
        var itemGuids = await wcfClient.GetItemGuidsWithPartChoicesModifiedAfterDateAsync(sessionId, dateTime.ToUniversalTime());
        // The proxy's item GUIDs are copied into a new List, without mapping.
        return itemGuids.ToList();
    }

    /// <summary>
    /// The proxy's task is awaited inside the method, so the proxy is disposed only after the
    /// call completes.
    /// </summary>
    public async Task<int> GetPartChoicesCountAsync(string sessionId, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        return await wcfClient.GetPartChoicesCountAsync(sessionId);
    }
    #endregion

    #region Part Extra Data
    /// <summary>
    /// Every member in the Part Extra Data region throws NotSupportedException, including the
    /// settings and activation members.
    /// </summary>
    public Task<GetPartExtraDataResponse> GetPartExtraDataAsync(string sessionId, bool requestsAllParameters, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<QueryPartExtraParametersResponse> QueryExtraParametersAsync(string sessionId,
        QueryPartExtraParametersRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<QueryPartExtraParametersResponse> QueryAllExtraParametersAsync(string sessionId,
        QueryAllPartExtraParametersRequest request, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedException();
    }

    public Task<QueryPartExtraParametersStatusResponse> QueryExtraParametersStatusAsync(string sessionId,
        QueryPartExtraParametersStatusRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<QueryPartExtraPartsResponse> QueryExtraPartsAsync(string sessionId,
        QueryPartExtraPartsRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// The provider-settings reads and writes below are also not served, so any caller that needs
    /// them must use another client.
    /// </summary>
    public Task<SiliconExpertSettingsResponse> GetSiliconExpertSettingsAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task SaveSiliconExpertSettingsAsync(string sessionId, SiliconExpertSettingsRequest request,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetAvailabilitySettingsResponse> GetSiliconExpertAvailabilitySettingsAsync(string sessionId,
        CancellationToken cancellationToken = default)
    {
        throw new NotSupportedException();
    }

    public Task SetSiliconExpertAvailabilitySettingsAsync(string sessionId, SetAvailabilitySettingsRequest request,
        CancellationToken cancellationToken = default)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Like every member in this class that takes a globalSessionId, this one throws.
    /// </summary>
    public Task ActivateSiliconExpertTrialCredentialsAsync(string sessionId, string globalSessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }
    
    public Task ActivateZ2DataAsync(string sessionId, string globalSessionId, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetPartExtraProviderCategoriesResponse> GetProviderPartCategoriesAsync(
        string sessionId, string providerId, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion

    #region Capabilities

    /// <summary>
    /// A new empty list is returned on each call. Callers see no capabilities from this adapter,
    /// and changing the returned list does not affect later calls.
    /// </summary>
    public Task<List<string>> GetCapabilitiesAsync(string sessionId, CancellationToken cancellationToken) 
        => Task.FromResult(new List<string>());

    #endregion

    #region Permissions
    /// <summary>
    /// Permissions cannot be fetched through this adapter. Callers must handle
    /// NotSupportedException.
    /// </summary>
    public Task<UserPermissions> GetCurrentUserPermissionsAsync(string sessionId, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion

    #region Check/Uncheck

    /// <summary>
    /// The proxy's task is awaited inside the method, so the proxy is disposed only after the
    /// call completes.
    /// </summary>
    public async Task<bool> HasOperationPartChoiceManagementAsync(string sessionId, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        return await wcfClient.HasOperationPartChoiceManagementAsync(sessionId);
    }

    /// <summary>
    /// The item GUIDs are sent as one array. Each proxy result is mapped to a
    /// ComponentPartChoiceAccess in the returned list.
    /// </summary>
    public async Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems,
        CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        var itemGuids = await wcfClient.CanChangePartChoicesAsync(sessionId, guidOfItems.ToArray());
        return mapper.Map<List<ComponentPartChoiceAccess>>(itemGuids);
    }

    /// <summary>
    /// An alias that forwards to CanChangePartChoicesAsync with the same arguments, so both names
    /// give the same result.
    /// </summary>
    public Task<List<ComponentPartChoiceAccess>> GetCanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default)
        => CanChangePartChoicesAsync(sessionId, guidOfItems, cancellationToken);

    #endregion
    public async Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken)
    {
        // Here the proxy is created before the request is mapped. If mapping throws, using still
        // disposes the proxy.
        using var wcfClient = GetPartCatalogWcfService();
        var partSearchRequest = mapper.Map<PartCatalogServiceProxy.PartSearchRequest>(searchRequest);
        var partSearchResponse = await wcfClient.SearchPartByKeyWordAsync(sessionId, partSearchRequest);
        // The proxy's search reply is mapped to a List of PartSearchResponse.
        return mapper.Map<List<PartSearchResponse>>(partSearchResponse);
    }
    public async Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId,
        PartSearchRequest searchRequest, CancellationToken cancellationToken)
    {
        // Same sequence as the keyword search: map the request, call the proxy operation named for
        // supplier part numbers, and map the reply.
        using var wcfClient = GetPartCatalogWcfService();
        var partSearchRequest = mapper.Map<PartCatalogServiceProxy.PartSearchRequest>(searchRequest);
        var partSearchResponse = await wcfClient.SearchPartBySupplierPartNumberAsync(sessionId, partSearchRequest);
        return mapper.Map<List<PartSearchResponse>>(partSearchResponse);
    }

    public async Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId,
        PartSearchRequest searchRequest, CancellationToken cancellationToken)
    {
        // Same shape as the supplier search above, but calls the proxy's manufacturer-part-number
        // operation.
        using var wcfClient = GetPartCatalogWcfService();
        var partSearchRequest = mapper.Map<PartCatalogServiceProxy.PartSearchRequest>(searchRequest);
        var partSearchResponse = await wcfClient.SearchPartByManufacturerPartNumberAsync(sessionId, partSearchRequest);
        return mapper.Map<List<PartSearchResponse>>(partSearchResponse);
    }

    /// <summary>
    /// Builds a full PartSearchRequest from the base request and hands it to the request-based
    /// supplier overload, which opens the proxy. No proxy is created in this method.
    /// </summary>
    public Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string supplierName,
        string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
    {
        // Maps the base request up to the derived request type so SearchValue and Options can be
        // set on it.
        var searchRequestWithIds = mapper.Map<PartSearchRequest>(searchRequest);
        // Any SearchValue that came from the base request is replaced by the supplier part number.
        searchRequestWithIds.SearchValue = supplierPartNumber;
        // This key string is passed unchanged to SetOptionValue, so editing it changes which
        // option entry receives the supplier name.
        var supplierNameKey = "SupplierName=";
        // The Options value is reassigned to SetOptionValue's result and is not modified in place.
        searchRequestWithIds.Options = searchRequestWithIds.Options.SetOptionValue(supplierNameKey, supplierName);
        // Forwards with the same session and cancellation token to the PartSearchRequest overload
        // of the same name.
        return SearchPartBySupplierPartNumberAsync(sessionId, searchRequestWithIds, cancellationToken);
    }

    /// <summary>
    /// Builds a full request from the base request in the same way as the supplier variant, then
    /// forwards to the request-based manufacturer overload.
    /// </summary>
    public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string manufacturerName,
        string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken)
    {
        var searchRequestWithIds = mapper.Map<PartSearchRequest>(searchRequest);
        // The manufacturer part number replaces any SearchValue taken from the base request.
        searchRequestWithIds.SearchValue = manufacturerPartNumber;
        var manufacturerKey = "SupplierName=";
        searchRequestWithIds.Options = searchRequestWithIds.Options.SetOptionValue(manufacturerKey, manufacturerName);
        return SearchPartByManufacturerPartNumberAsync(sessionId, searchRequestWithIds, cancellationToken);
    }

    /// <summary>
    /// Batch searches by manufacturer part number are not served. Only the single-request forms
    /// above reach the service.
    /// </summary>
    public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(
        string sessionId,
        SearchPartsByManufacturerPartNumberBatchRequest batchRequest,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(
        string sessionId,
        SearchPartsBySupplierPartNumberBatchRequest batchRequest,
        CancellationToken cancellationToken = default)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// This overload and every other search overload below that takes a globalSessionId throw
    /// NotSupportedException, even where the same search without it is forwarded above.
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

    public Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, string manufacturerName, string manufacturerPartNumber,
        PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default)
    {
        throw new NotSupportedException();
    }

    public Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, string globalSessionId,
        SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }
    
    /// <summary>
    /// Searches by ID and by normalized MPN have no proxy counterpart here.
    /// </summary>
    public Task<List<PartSearchResponse>> SearchPartsByIdsAsync(string sessionId, string globalSessionId, SearchPartsByIdsBatchRequest batchRequest, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<List<PartSearchResponse>> SearchPartsByNormalizedMpnsAsync(string sessionId, string globalSessionId,
        SearchPartsByNormalizedMpnsRequest batchRequest, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #region Alternatives

    /// <summary>
    /// Both alternative lookups throw, whether they are called with a part ID or with a
    /// manufacturer name and part number.
    /// </summary>
    public Task<List<PartAlternative>> GetPartAlternativesByPartIdAsync(string sessionId,
        string partSourceGuid, string partId, int? limit, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<List<PartAlternative>> GetPartAlternativesByMpnAsync(string sessionId,
        string partSourceGuid,
        string manufacturerName,
        string manufacturerPartNumber,
        int? limit, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }
    #endregion Alternatives

    #region PartSources
    public async Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(string sessionId, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // The plural contract method maps to the proxy's GetPartSourceOptionsAsync. The singular
        // method below uses a different proxy operation.
        var partSourceOptions = await wcfClient.GetPartSourceOptionsAsync(sessionId);
        return mapper.Map<List<PartSourceOptions>>(partSourceOptions);
    }
    
    public async Task<List<PartSource>> GetActiveSuppliersAsync(string sessionId, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // The reply is mapped to contract PartSource objects. Which sources count as active is
        // decided by the service.
        var partSources = await wcfClient.GetActiveSuppliersAsync(sessionId);
        return mapper.Map<List<PartSource>>(partSources);
    }
    
    public async Task<List<PartSource>> GetPartSourcesAsync(string sessionId, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        var partSources = await wcfClient.GetPartSourcesAsync(sessionId);
        return mapper.Map<List<PartSource>>(partSources);
    }

    public async Task<PartSourceOptions> GetPartSourceOptionsAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Looks up options for one source through GetPartSourceOptionsByPartSourceAsync, keyed by
        // its GUID.
        var result = await wcfClient.GetPartSourceOptionsByPartSourceAsync(sessionId, partSourceGuid);
        return mapper.Map<PartSourceOptions>(result);
    }

    public async Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOptions, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // The options are mapped to the proxy type after the proxy is created. The proxy call
        // itself returns nothing.
        var wcfSupplierOptions = mapper.Map<PartCatalogServiceProxy.PartSourceOptions>(supplierOptions);
        await wcfClient.UpsertPartSourceOptionsAsync(sessionId, wcfSupplierOptions);
    }

    public async Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Maps the single proxy PartSource to the contract type.
        var result = await wcfClient.GetPartSourceAsync(sessionId, partSourceGuid);
        return mapper.Map<PartSource>(result);
    }
    public async Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        var wcfPartSource = mapper.Map<PartCatalogServiceProxy.PartSource>(partSource);
        // The proxy's string result is returned directly, without mapping.
        return await wcfClient.UpsertPartSourceAsync(sessionId, wcfPartSource);
    }

    public async Task RemovePartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Removal is keyed only by the part source GUID.
        await wcfClient.RemovePartSourceAsync(sessionId, partSourceGuid);
    }

    public async Task ChangePartSourceStateAsync(string sessionId, string partSourceGuid, bool activeState, CancellationToken cancellationToken)
    {
        using var wcfClient = GetPartCatalogWcfService();
        // Forwards activeState to the proxy operation ChangeStatePartSourceAsync, whose name
        // differs from this method's.
        await wcfClient.ChangeStatePartSourceAsync(sessionId, partSourceGuid, activeState);
    }

    /// <summary>
    /// None of the custom-pricing provider members in this region reach the service. Each one
    /// throws NotSupportedException.
    /// </summary>
    public Task<List<CustomPricingProviderInfo>> GetPartSourceCustomPricesProvidersAsync(string sessionId,
        string partSourceGuid, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<CustomPricingProviderInfo> GetPartSourceCustomPricesProviderAsync(string sessionId,
        string partSourceGuid,
        string providerKey, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task SetPartSourceCustomPricesProviderEnabledAsync(string sessionId, string partSourceGuid,
        string providerKey,
        bool enabled, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<CustomPricingApiCredentialsPublicInfo> GetPartSourceCustomPricesProviderCredentials(string sessionId,
        string partSourceGuid,
        string providerKey, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task SetPartSourceCustomPricesProviderCredentialsAsync(string sessionId,
        string partSourceGuid, string providerKey,
        CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Testing credentials takes a globalSessionId and is not served, like the other custom-pricing
    /// members.
    /// </summary>
    public Task<TestResults> TestPartSourceCustomPricesProviderCredentialsAsync(string sessionId,
        string globalSessionId,
        string partSourceGuid,
        string providerKey, CustomPricingApiCredentials credentials, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task RemovePartSourceCustomPricesProviderCredentialsAsync(string sessionId,
        string partSourceGuid,
        string providerKey, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion PartSources
    
    /// <summary>
    /// Creates a new proxy for the configured URL on every call, with no caching. Each method that
    /// calls this helper owns the returned proxy and disposes it with using.
    /// </summary>
    private PartCatalogServiceProxy.PartCatalogServiceClient GetPartCatalogWcfService()
    {
        return new PartCatalogServiceProxy.PartCatalogServiceClient(serviceUrl);
    }

    #region Lifecycles

    /// <summary>
    /// Lifecycle data cannot be read through this adapter.
    /// </summary>
    public Task<GetPartLifecyclesResponse> GetPartLifecyclesAsync(string sessionId, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion Lifecycles

    #region AppLicenses

    /// <summary>
    /// App-license delivery is keyed by a global session and is not served here.
    /// </summary>
    public Task DeliverAppLicenseDataToWorkspacesAsync(string globalSessionId, DeliverAppLicenseDataToWorkspacesRequest request,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion AppLicenses
    
    #region Health Check

    /// <summary>
    /// Every health-check member in this region throws NotSupportedException, including the one
    /// that lists a source's suppliers.
    /// </summary>
    public Task<GetHealthCheckDefinitionsResponse> GetHealthCheckDefinitionsAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetHealthCheckStatesResponse> GetDefaultHealthCheckStatesAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetHealthCheckStatesResponse> GetHealthCheckStatesAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetHealthCheckDefinitionsStatesResponse> GetHealthCheckDefinitionsStatesAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task SetHealthCheckStatesAsync(string sessionId, SetHealthCheckStatesRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetPartHealthCheckResultsResponse> GetPartHealthCheckResultsAsync(string sessionId,
        GetPartHealthCheckResultsRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetHealthCheckCategoriesResponse> GetHealthCheckCategoriesAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    public Task<GetHealthCheckProvidersResponse> GetHealthCheckProvidersAsync(string sessionId,
        CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }
    
    /// <summary>
    /// This supplier lookup sits in the health-check region and, like its neighbours, throws
    /// instead of calling the proxy.
    /// </summary>
    public Task<List<SupplierInfo>> GetPartSourceSuppliersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion Health Check

    #region IdMappings

    /// <summary>
    /// ID mapping between the two ID systems has no proxy operation here.
    /// </summary>
    public Task<GetOctopartIdsByAlnevioIdsResponse> GetOctopartIdsByAlnevioIdsAsync(string sessionId, GetOctopartIdsByAlnevioIdsRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion IdMappings

    #region CustomParts
    
    /// <summary>
    /// Every custom-part operation (timestamps, store, clean, delete and lookup by normalized MPN)
    /// throws NotSupportedException in this adapter.
    /// </summary>
    public Task<List<CustomPartTimestamp>> GetTimeStampsAsync(string sessionId, string partSourceName, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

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

    /// <summary>
    /// The last custom-part lookup is also not served, so no member of the CustomParts region ever
    /// creates a proxy.
    /// </summary>
    public Task<List<CustomPartWithPartSource>> GetCustomPartsByNormalizedMpnsAsync(string sessionId, SearchCustomPartByNormalizedMpnsRequest request, CancellationToken cancellationToken)
    {
        throw new NotSupportedException();
    }

    #endregion CustomParts
}
#pragma warning restore CS0612
