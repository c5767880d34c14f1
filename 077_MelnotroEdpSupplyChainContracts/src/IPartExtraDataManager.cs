/*
 * Declares access to extra part data. This covers the lists of lifecycle and custom-pricing
 * providers, capability and permission flags, extra-data ID lookups, parameter queries, lifecycle
 * lookups and searches by manufacturer part number. Asynchronous members take cancellation tokens.
 * Initialization is exposed through InitializeAsync, IsInitialized and the Initialized event.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts;

public interface IPartExtraDataManager
{
    IReadOnlyList<PartExtraDataProvider> Providers { get; }

    IReadOnlyList<PartLifecyclesProvider> LifecyclesProviders { get; }

    IReadOnlyList<string> PartCatalogCapabilities { get; }

    IReadOnlyList<string> OperationPermissions { get; }

    IReadOnlyList<CustomPricingProviderInfo> CustomPricesProvidersAll { get; }

    IReadOnlyList<CustomPricingProviderInfo> CustomPricesProvidersUsed { get; }

    /// <summary>
    /// Get parameters supported by all providers (most common for all)
    /// </summary>
    IReadOnlyList<PartExtraDataItemType> GetSupportedExtraDataItemTypes();

    /// <summary>
    /// The filter arguments default to null and false, so callers pass only the ones they need.
    /// This overload is not tied to one provider.
    /// </summary>
    List<string> GetExtraDataIds(
        IEnumerable<PartExtraDataItemType> extraDataTypes = null,
        bool onlyCanApplyAsComponentParameter = false,
        IEnumerable<PartExtraDataParameterCategory?> parametersCategotiesFilter = null
    );
    /// <summary>
    /// Takes the same filters as the overload above, narrowed to the given provider.
    /// </summary>
    List<string> GetExtraDataIds(
        PartExtraDataProvider provider,
        IEnumerable<PartExtraDataItemType> extraDataTypes = null,
        bool onlyCanApplyAsComponentParameter = false,
        IEnumerable<PartExtraDataParameterCategory?> parametersCategotiesFilter = null
    );

    Task<QueryPartExtraParametersResult> QueryExtraParametersAsync(
        QueryPartExtraParametersRequest request,
        CancellationToken cancellationToken);

    ProviderPartLifecycleInfo GetLifecycleInfo(PartLifecycle partLifecycle);

    Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumberAsync(
        SearchPartsByManufacturerPartNumberRequest request,
        CancellationToken cancellationToken
    );

    /// <summary>
    /// Returns a dictionary keyed by the same ManufacturerPartKey type as the input list.
    /// </summary>
    Task<Dictionary<ManufacturerPartKey, PartData>> GetPartsData(
        List<ManufacturerPartKey> manufacturerPartKeys,
        bool forceIncludeSupplierData,
        CancellationToken cancellationToken
    );

    void OpenUrl(string url);

    bool IsPartExtraDataClientNotNull { get; }

    bool HasPartExtraParametersCapability { get; }

    bool HasPartCustomPricingCapability { get; }

    bool HasPaidPartInfoPermission { get; }

    Task InitializeAsync(bool forced = false);

    bool IsInitialized { get; }

    event EventHandler Initialized;

    /// <summary>
    /// SessionId is the only settable member of this interface.
    /// </summary>
    string SessionId { get; set; }
}
