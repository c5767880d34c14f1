using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

namespace Melnotro.Edp.SupplyChain.Contracts;


/// <summary>
/// Combines the search, category, supplier, alternatives, suggestions and feedback contracts with
/// provider management.
/// </summary>
public interface IPartManager
    : IPartSearch,
        IMultiSourcePartSearch,
        IHasPartCategories,
        ISupplierPartManager,
        IAlternativesSearch,
        ISuggestionsSearch,
        IPartFeedback
{
    IEnumerable<IPartProvider> PartProviders { get; }

    IEnumerable<PartSourceInfo> PartsSources { get; }

    IPartProvider GetPartProvider(PartProviderInfo partProviderInfo);

    IPartProvider GetPartProviderByGuid(string guid);

    IPartProvider GetPartProviderByName(string name);

    /// <summary>
    /// Adds a provider at runtime, next to those listed in PartProviders.
    /// </summary>
    void AddProvider(IPartProvider partProvider);

    PartProviderInfo GetPartProviderInfoByGuid(string guid);

    void LoadPreferences();

    void SavePreferences();

    void RefreshPartSources();

    /// <summary>
    /// Request generic parts information in the specific format
    /// </summary>
    PartsResult Get(PartsRequest request);

    /// <summary>
    /// The single async overload takes no cancellation token. The batch overload does.
    /// </summary>
    Task<PartsResult> GetAsync(PartsRequest request);

    /// <summary>
    /// Requests for several packages containing requests for generic parts information in the specific format
    /// </summary>
    BatchPartsResult Get(BatchPartsRequest request);

    Task<BatchPartsResult> GetAsync(BatchPartsRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// The parts behind the given supplier part numbers, by descriptor.
    /// </summary>
    Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken = default);

    bool IsFeedBackSystemAvailable { get; }

    bool IsNetworkActivityEnabled { get; }

    bool IsCustomOffersMergeEnabled { get; }
}
