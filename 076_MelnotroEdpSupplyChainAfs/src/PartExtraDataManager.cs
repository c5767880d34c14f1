/*
 * Talks to the part catalog client for one session. InitializeAsync fetches capabilities and
 * permissions first, because the capability checks decide whether extra data providers and custom
 * pricing providers are fetched at all. The lifecycle providers are then built against the extra
 * data providers just loaded. Later lookups work only on these cached lists, while queries and
 * part searches go to the client on every call. Every null reply is replaced by an empty list, so
 * these properties are never null.
 */
using System.Threading;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.Options;
using PartSourceTypeDto = Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType;

namespace Melnotro.Edp.SupplyChain.Afs;

/// <summary>
/// The part catalog's extra data of the enterprise vault, in its session: the extra data and
/// lifecycle providers, the product's capabilities, the user's operation permissions and the
/// custom pricing providers of the Melnotro part source, loaded once (again when forced).
/// </summary>
internal class PartExtraDataManager : IPartExtraDataManager
{
    private readonly Services.PartCatalog.Contracts.IPartCatalogClient client;

    public PartExtraDataManager(Services.PartCatalog.Contracts.IPartCatalogClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// Sent with every client call; set it before InitializeAsync.
    /// </summary>
    public string SessionId { get; set; }

    public IReadOnlyList<PartExtraDataProvider> Providers { get; private set; } = Array.Empty<PartExtraDataProvider>();

    public IReadOnlyList<PartLifecyclesProvider> LifecyclesProviders { get; private set; } = Array.Empty<PartLifecyclesProvider>();

    public IReadOnlyList<string> PartCatalogCapabilities { get; private set; } = Array.Empty<string>();

    public IReadOnlyList<string> OperationPermissions { get; private set; } = Array.Empty<string>();

    public IReadOnlyList<CustomPricingProviderInfo> CustomPricesProvidersAll { get; private set; } = Array.Empty<CustomPricingProviderInfo>();

    /// <summary>The custom pricing providers that are enabled and configured.</summary>
    public IReadOnlyList<CustomPricingProviderInfo> CustomPricesProvidersUsed =>
        CustomPricesProvidersAll.Where(provider => provider.Enabled && provider.Configured).ToList();

    public bool IsPartExtraDataClientNotNull => client != null;

    /// <summary>
    /// Both capability flags read the list cached by InitializeAsync, so they are false until it
    /// has run.
    /// </summary>
    public bool HasPartExtraParametersCapability => PartCatalogCapabilities.Contains(CapabilityNames.PartExtraParameters);

    public bool HasPartCustomPricingCapability => PartCatalogCapabilities.Contains(CapabilityNames.PartCustomPricing);

    public bool HasPaidPartInfoPermission => OperationPermissions.Contains(OperationPermissionNames.PaidPartInfo);

    /// <summary>
    /// Set only after every fetch succeeds. If one throws, the flag stays false and the next call
    /// fetches everything again, though properties already assigned keep their new values.
    /// </summary>
    public bool IsInitialized { get; private set; }

    public event EventHandler Initialized;

    public async Task InitializeAsync(bool forced = false)
    {
        // A forced call refetches everything and raises Initialized again.
        if (IsInitialized && !forced)
            return;

        // With ConfigureAwait(false), the rest of the method, including the Initialized event, may
        // run off the caller's thread.
        PartCatalogCapabilities = await client.GetCapabilitiesAsync(SessionId).ConfigureAwait(false) ?? new List<string>();
        OperationPermissions = (await client.GetCurrentUserPermissionsAsync(SessionId).ConfigureAwait(false))?.OperationPermissions ?? Array.Empty<string>();
        // Reads PartCatalogCapabilities, assigned just above, so this order must stay.
        Providers = HasPartExtraParametersCapability
            ? Utils.GetProviders(await client.GetPartExtraDataAsync(SessionId, true).ConfigureAwait(false)) ?? Array.Empty<PartExtraDataProvider>()
            : Array.Empty<PartExtraDataProvider>();
        // Fetched whatever the capabilities are, and built with the extra data providers, so it
        // must come after them.
        LifecyclesProviders = Utils.GetLifecyclesProviders(await client.GetPartLifecyclesAsync(SessionId, CancellationToken.None).ConfigureAwait(false), Providers)
            ?? new List<PartLifecyclesProvider>();
        CustomPricesProvidersAll = HasPartCustomPricingCapability
            ? Utils.GetCustomPricesProviders(await client.GetPartSourceCustomPricesProvidersAsync(SessionId, Services.PartCatalog.Contracts.Constants.PartSourceGuid, CancellationToken.None).ConfigureAwait(false))
              ?? Array.Empty<CustomPricingProviderInfo>()
            : Array.Empty<CustomPricingProviderInfo>();
        // Set before the event, so handlers see the manager as initialized.
        IsInitialized = true;
        Initialized?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The item types every provider supplies.</summary>
    public IReadOnlyList<PartExtraDataItemType> GetSupportedExtraDataItemTypes() =>
        Providers.Count == 0
            ? new List<PartExtraDataItemType>()
            : Providers.Select(provider => (IEnumerable<PartExtraDataItemType>)(provider.Items ?? new List<PartExtraDataItem>()).Select(item => item.Type))
                .Aggregate((all, types) => all.Intersect(types)).Distinct().ToList();

    /// <summary>
    /// Runs the per-provider overload on every provider with the same filters and drops ids that
    /// occur more than once. A null filter passes everything, while an empty collection passes
    /// nothing.
    /// </summary>
    public List<string> GetExtraDataIds(
        IEnumerable<PartExtraDataItemType> extraDataTypes = null,
        bool onlyCanApplyAsComponentParameter = false,
        IEnumerable<PartExtraDataParameterCategory?> parametersCategotiesFilter = null) =>
        Providers.SelectMany(provider => GetExtraDataIds(provider, extraDataTypes, onlyCanApplyAsComponentParameter, parametersCategotiesFilter)).Distinct().ToList();

    /// <summary>The ids of the provider's items of the types (all when none are given), of the categories (all when none are given).</summary>
    public List<string> GetExtraDataIds(
        PartExtraDataProvider provider,
        IEnumerable<PartExtraDataItemType> extraDataTypes = null,
        bool onlyCanApplyAsComponentParameter = false,
        IEnumerable<PartExtraDataParameterCategory?> parametersCategotiesFilter = null) =>
        (provider?.Items ?? new List<PartExtraDataItem>())
            .Where(item => extraDataTypes == null || extraDataTypes.Contains(item.Type))
            .Where(item => !onlyCanApplyAsComponentParameter || item.ParameterAttributes?.CanApplyAsComponentParameter == true)
            .Where(item => parametersCategotiesFilter == null || parametersCategotiesFilter.Contains(item.ParameterAttributes?.Category))
            .Select(item => item.Id).ToList();

    /// <summary>
    /// Converts the request to the client's form and the reply back; no cached state is used.
    /// </summary>
    public async Task<QueryPartExtraParametersResult> QueryExtraParametersAsync(QueryPartExtraParametersRequest request, CancellationToken cancellationToken) =>
        (await client.QueryExtraParametersAsync(SessionId, request.ToDto(), cancellationToken).ConfigureAwait(false)).FromDto();

    /// <summary>The lifecycle of the part's provider with the part's lifecycle id; null when none is known.</summary>
    public ProviderPartLifecycleInfo GetLifecycleInfo(PartLifecycle partLifecycle) =>
        LifecyclesProviders
            .Where(provider => string.Equals(provider.ProviderId, partLifecycle?.ProviderId, StringComparison.OrdinalIgnoreCase))
            .SelectMany(provider => provider.ProviderPartLifecycles ?? new List<ProviderPartLifecycleInfo>())
            .FirstOrDefault(lifecycle => string.Equals(lifecycle.Id, partLifecycle?.LifecycleId, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// A null reply becomes an empty list; each response is converted on its own.
    /// </summary>
    public async Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumberAsync(SearchPartsByManufacturerPartNumberRequest request, CancellationToken cancellationToken) =>
        (await client.SearchPartsByManufacturerPartNumbersAsync(SessionId, Utils.ToDto(request), cancellationToken).ConfigureAwait(false) ?? new List<Services.PartCatalog.Contracts.Dto.PartSearch.PartSearchResponse>())
            .Select(response => Utils.FromDto(response)).ToList();

    /// <summary>
    /// The parts found for each key: their lifecycles, and with supplier data the Alnevio parts and
    /// the other sources' (custom) parts with their supplier links.
    /// </summary>
    public async Task<Dictionary<ManufacturerPartKey, PartData>> GetPartsData(List<ManufacturerPartKey> manufacturerPartKeys, bool forceIncludeSupplierData, CancellationToken cancellationToken)
    {
        // Distinct comes before ToDictionary, which would throw on a repeated key. Each distinct
        // key gets an empty PartData, which stays empty when nothing is found for it.
        var result = manufacturerPartKeys.Distinct().ToDictionary(key => key, key => new PartData());
        // The page size equals the number of keys, so one page can hold a result for each.
        // Supplier parts are asked for only when they will be used below.
        var request = new SearchPartsByManufacturerPartNumberRequest
        {
            ManufacturerPartKeys = result.Keys.ToList(),
            PageSize = result.Count,
            Options = forceIncludeSupplierData ? new[] { ApiOptions.OptionIncludeSupplierParts } : Array.Empty<string>()
        };
        var responses = await client.SearchPartsByManufacturerPartNumbersAsync(SessionId, Utils.ToDto(request), cancellationToken).ConfigureAwait(false);
        foreach (var response in responses ?? new List<Services.PartCatalog.Contracts.Dto.PartSearch.PartSearchResponse>())
        {
            foreach (var part in response.ManufacturerParts ?? new List<Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPart>())
            {
                // Parts are matched back by a key built from their manufacturer name and part
                // number, so a part whose key wasn't requested is skipped. Replies from several
                // part sources add to the same PartData.
                if (!result.TryGetValue(new ManufacturerPartKey(part.ManufacturerName, part.Mpn), out var data))
                    continue;
                // Lifecycles are collected for every matched part, with or without supplier data.
                data.Lifecycles.AddRange(Utils.GetLifecycles(part.Lifecycles) ?? new List<PartLifecycle>());
                if (!forceIncludeSupplierData)
                    continue;
                var manufacturerPart = Utils.FromDto(part, response.PartSourceGuid);
                // Parts from a response of the Alnevio source type go to one list; parts from all
                // other sources go to the custom list.
                if (response.PartSourceType == PartSourceTypeDto.Alnevio)
                    data.AlnevioPartsWithSupplierLinks.Add(manufacturerPart);
                else
                    data.CustomPartsWithSupplierLinks.Add(manufacturerPart);
            }
        }

        return result;
    }

    public void OpenUrl(string url)
    {
        // Null or empty urls are ignored.
        if (!string.IsNullOrEmpty(url))
            ProcessHelper.SafeStartProcess(url);
    }
}
