/*
 * Answers every supplier-data request without calling anything else. Lookups return empty
 * collections, while currency conversion and supplier-name normalization return their input
 * unchanged. Each async method wraps the result of its synchronous twin in an already completed
 * task and ignores any cancellation token. Three catalog and parameter queries return null instead
 * of a list, and the extra-parameter query returns the type's default value.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Repository;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.SystemBOM.Repository;

internal class SystemBomSupplierDataProvider : IBomSupplierDataProvider
{
    public IEnumerable<string> AvailableCurrencies { get; } = Array.Empty<string>();

    public IContainsCollection<string> AllowedSuppliers { get; } = new ContainsCollection<string>(Enumerable.Empty<string>());

    /// <summary>
    /// A new mutable dictionary is created per provider instance; nothing here adds to it, but
    /// callers holding the IDictionary can.
    /// </summary>
    public IDictionary<string, IContainsCollection<string>> SupplierAliases { get; } = new Dictionary<string, IContainsCollection<string>>();

    private readonly IContainsCollection<PartSourceInfo> partSources = new ContainsCollection<PartSourceInfo>(Enumerable.Empty<PartSourceInfo>());

    /// <summary>
    /// Returns the same empty collection whether or not refreshFromServer is set.
    /// </summary>
    public IContainsCollection<PartSourceInfo> GetPartSources(bool refreshFromServer) => partSources;

    /// <summary>
    /// No conversion takes place: converting 10.0 from any currency to any other gives 10.0.
    /// </summary>
    public double ConvertCurrency(double amount, string fromCurrency, string toCurrency) => amount;

    public IDictionary<SpnItem, IResult<IBomPartChoice>> GetPartChoiceForSpn(IEnumerable<SpnItem> spnItems,
        Func<IBomPartChoice> partChoiceFactory) => new Dictionary<SpnItem, IResult<IBomPartChoice>>();

    /// <summary>
    /// Task.FromResult runs the synchronous method on the calling thread before returning, so the
    /// token is never checked.
    /// </summary>
    public Task<IDictionary<SpnItem, IResult<IBomPartChoice>>> GetPartChoiceForSpnAsync(IEnumerable<SpnItem> spnItems,
        Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken) =>
        Task.FromResult(GetPartChoiceForSpn(spnItems, partChoiceFactory));

    public IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>> GetPartChoicesForMpn(IEnumerable<MpnItem> mpnItems,
        Func<IBomPartChoice> partChoiceFactory) => new Dictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>>();

    public Task<IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>>> GetPartChoicesForMpnAsync(IEnumerable<MpnItem> mpnItems,
        Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken) =>
        Task.FromResult(GetPartChoicesForMpn(mpnItems, partChoiceFactory));

    /// <summary>
    /// Returns a new empty list on each call, whatever vault GUID or components are passed.
    /// </summary>
    public IReadOnlyList<GetPartChoicesResult> GetPartChoicesFromVault(string vaultGuid,
        IEnumerable<ComponentGetInfo> components,
        Func<IBomPartChoice> partChoiceFactory) =>
        new List<GetPartChoicesResult>();

    public Task<IReadOnlyList<GetPartChoicesResult>> GetPartChoicesFromVaultAsync(string vaultGuid,
        IEnumerable<ComponentGetInfo> components,
        Func<IBomPartChoice> partChoiceFactory) =>
        Task.FromResult(GetPartChoicesFromVault(vaultGuid, components, partChoiceFactory));

    public IDictionary<string, IResult<IVaultRevisionInfo>> GetVaultRevisionsInfo(string vaultGuid,
        IEnumerable<GetRevisionInfoGuids> guids,
        ISet<GetRevisionInfoOption>? options = null) =>
        new Dictionary<string, IResult<IVaultRevisionInfo>>();

    public Task<IDictionary<string, IResult<IVaultRevisionInfo>>> GetVaultRevisionsInfoAsync(string vaultGuid,
        IEnumerable<GetRevisionInfoGuids> guids,
        ISet<GetRevisionInfoOption>? options = null) =>
        Task.FromResult(GetVaultRevisionsInfo(vaultGuid, guids, options));

    /// <summary>
    /// Any name is treated as already normal, so aliases are never mapped to a supplier name.
    /// </summary>
    public string NormalizeSupplierName(string nameOrAlias) => nameOrAlias;

    /// <summary>
    /// null! only silences the nullable warning; callers receive null here and in the next two
    /// methods.
    /// </summary>
    public IReadOnlyList<string> GetPartCatalogCapabilities(string projectVaultGUID) => null!;

    public IReadOnlyList<string> GetPartCatalogCurrentUserPermissions(string projectVaultGUID) => null!;

    public IReadOnlyList<IPartExtraParameterDefinition> GetAvailableParameterDefinitions(string vaultGuid) => null!;

    /// <summary>
    /// The completed task carries default(QueryExtraParametersResult), not a populated result.
    /// </summary>
    public Task<QueryExtraParametersResult> QueryExtraParametersAsync(IEnumerable<string> parameterIds,
        IEnumerable<IManufacturerPartKey> partKeys,
        bool getOnlyIfWasAlreadyRequested,
        string projectVaultGUID,
        CancellationToken cancellationToken) => Task.FromResult<QueryExtraParametersResult>(default!);
}
