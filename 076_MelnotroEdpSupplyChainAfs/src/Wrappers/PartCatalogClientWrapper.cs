/*
 * Exposes a part catalog service client through a synchronous interface that tracks the current
 * session. Each search, choice and dynamic-data call passes SessionId straight to the underlying
 * client through AsyncHelper.RunSync. Active suppliers, part sources and part source options are
 * instead fetched together once and held in a Lazy cache, which ResetCache replaces. SessionId
 * must be set before the first of those three getters runs, or ResetCache must be called after
 * setting it, because an empty session caches a null result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

namespace Melnotro.Edp.SupplyChain.Afs.Wrappers;

internal class PartCatalogClientWrapper
    : IPartCatalogClient
{
    private readonly Melnotro.Services.PartCatalog.Contracts.IPartCatalogClient client;

    /// <summary>
    /// Holds the cached trio of source lists; the constructor and ResetCache replace it with a
    /// fresh Lazy, so the next getter call runs GetPartCatalogOptionsFast again.
    /// </summary>
    private Lazy<PartCatalogOptions> partCatalogOptionsFastLoader;

    public PartCatalogClientWrapper(string serviceUrl)
    {
        this.client = PartCatalogClientFactory.GetClient(serviceUrl);
        // Runs here so the Lazy field is never null when a getter reads it.
        this.ResetCache();
    }

    public string SessionId { get; set; }

    public void ResetCache()
    {
        // The default Lazy constructor runs the factory at most once, even under concurrent
        // access, and caches whatever it returns or throws, including null or an exception.
        this.partCatalogOptionsFastLoader = new Lazy<PartCatalogOptions>(this.GetPartCatalogOptionsFast);
    }

    public IReadOnlyCollection<PartSearchResponse> SearchPartByKeyword(PartSearchRequest request)
    {
        return AsyncHelper.RunSync(() => this.client.SearchPartByKeyWordAsync(this.SessionId, request));
    }

    public IReadOnlyCollection<PartSearchResponse> SearchPartBySupplierPartNumber(PartSearchRequest request)
    {
        return AsyncHelper.RunSync(() => this.client.SearchPartBySupplierPartNumberAsync(this.SessionId, request));
    }

    public IReadOnlyCollection<PartSearchResponse> SearchPartByManufacturerPartNumber(PartSearchRequest request)
    {
        return AsyncHelper.RunSync(() => this.client.SearchPartByManufacturerPartNumberAsync(this.SessionId, request));
    }

    public IReadOnlyCollection<ComponentDynamicData> GetComponentDynamicData(
        IEnumerable<string> itemGuids,
        IEnumerable<string> options)
    {
        // ToArray materialises the GUID and option sequences before the call, and only the Results
        // of the response are returned.
        return AsyncHelper.RunSync(() =>
            this.client.GetComponentDynamicDataAsync(this.SessionId, itemGuids.ToArray(), options.ToArray())).Results;
    }

    public IReadOnlyCollection<PartChoice> GetPartChoicesInfo(PartIdentifier partIdentifier)
    {
        return AsyncHelper.RunSync(() =>
            this.client.GetPartChoicesByPartIdentifierAsync(this.SessionId, partIdentifier));
    }

    public IReadOnlyCollection<PartChoice> GetPartChoicesByComponent(string itemGuid)
    {
        return AsyncHelper.RunSync(() => this.client.GetPartChoicesByComponentAsync(this.SessionId, itemGuid));
    }

    public IReadOnlyCollection<PartChoice> GetPartChoicesByMultipleComponents(IEnumerable<string> itemGuids)
    {
        return AsyncHelper.RunSync(() =>
            this.client.GetPartChoicesByMultipleComponentsAsync(this.SessionId, itemGuids.ToArray()));
    }

    public void UpsertPartChoices(IEnumerable<PartChoiceChange> changes)
    {
        // The changes are materialised into an array and sent with the session; nothing is
        // returned.
        AsyncHelper.RunSync(() => this.client.UpsertPartChoicesAsync(this.SessionId, changes.ToArray()));
    }

    public IEnumerable<PartSource> GetActiveSuppliers()
    {
        // Falls back to an empty sequence both when the cache holds null (no session at load time)
        // and when the loaded list itself is null.
        return this.partCatalogOptionsFastLoader.Value?.ActiveSuppliers ?? Enumerable.Empty<PartSource>();
    }

    public IEnumerable<PartSource> GetPartSources()
    {
        return this.partCatalogOptionsFastLoader.Value?.PartSources ?? Enumerable.Empty<PartSource>();
    }

    public IEnumerable<PartSourceOptions> GetPartSourceOptions()
    {
        return this.partCatalogOptionsFastLoader.Value?.PartSourceOptions ?? Enumerable.Empty<PartSourceOptions>();
    }

    /// <summary>
    /// Loads the three source lists in parallel, each on its own task with the SessionId read at
    /// this moment.
    /// </summary>
    private PartCatalogOptions GetPartCatalogOptionsFast()
    {
        // Returning null here is cached by the Lazy, so callers get empty sequences until
        // ResetCache runs after a session is set.
        if (string.IsNullOrEmpty(this.SessionId))
        {
            return null;
        }
try {
        Task<IReadOnlyCollection<PartSource>> activeSuppliersTask =
            Task.Factory.StartNew(() => this.GetActiveSuppliers(this.SessionId));

        Task<IReadOnlyCollection<PartSource>> partSourcesTask =
            Task.Factory.StartNew(() => this.GetPartSources(this.SessionId));

        Task<IReadOnlyCollection<PartSourceOptions>> partSourcesOptionsTask =
            Task.Factory.StartNew(() => this.GetPartSourcesOptions(this.SessionId));

        // If any task faults, WaitAll throws an AggregateException only after all three have
        // finished.
        Task.WaitAll(activeSuppliersTask, partSourcesTask, partSourcesOptionsTask);

        return new PartCatalogOptions(
            activeSuppliersTask.Result,
            partSourcesTask.Result,
            partSourcesOptionsTask.Result);
    } catch (AggregateException ex) {
// Rethrows the first inner exception with its original stack trace so callers see the service
// error rather than the aggregate wrapper; an aggregate with no inner exception is rethrown as is.
if (ex.InnerException != null) {
ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
}
throw;
}
    }

    public IReadOnlyCollection<ComponentPartChoiceAccess> CanChangePartChoices(
        IEnumerable<string> itemGuids)
    {
        return AsyncHelper.RunSync(() =>
            this.client.CanChangePartChoicesAsync(this.SessionId, itemGuids.ToArray()));
    }

    private IReadOnlyCollection<PartSource> GetActiveSuppliers(string sessionId)
    {
        return AsyncHelper.RunSync(() => this.client.GetActiveSuppliersAsync(sessionId));
    }

    private IReadOnlyCollection<PartSource> GetPartSources(string sessionId)
    {
        return AsyncHelper.RunSync(() => this.client.GetPartSourcesAsync(sessionId));
    }

    private IReadOnlyCollection<PartSourceOptions> GetPartSourcesOptions(string sessionId)
    {
        return AsyncHelper.RunSync(() => this.client.GetPartSourcesOptionsAsync(sessionId));
    }

    /// <summary>
    /// Immutable holder for one load of the three lists; any of them may be null if the service
    /// returned null.
    /// </summary>
    private class PartCatalogOptions
    {
        public IReadOnlyCollection<PartSource> ActiveSuppliers { get; }

        public IReadOnlyCollection<PartSource> PartSources { get; }

        public IReadOnlyCollection<PartSourceOptions> PartSourceOptions { get; }

        public PartCatalogOptions(
            IReadOnlyCollection<PartSource> activeSuppliers,
            IReadOnlyCollection<PartSource> partSources,
            IReadOnlyCollection<PartSourceOptions> partSourceOptions)
        {
            this.ActiveSuppliers = activeSuppliers;
            this.PartSources = partSources;
            this.PartSourceOptions = partSourceOptions;
        }
    }
}
