/*
 * Loads generic component templates and their search filters from the current server search source
 * and publishes them to the shared GenericComponentsCache. OnSearchSourceUpdated swaps in a new
 * source and a session-bound VaultClient, then marks the cache available or not. When the source
 * is online, it starts LoadAsync in the background. LoadAsync downloads the templates, keeps those
 * with a qualifying model link, converts them and publishes them. It then loads filters keyed by
 * category Value in a separate background task; the empty-string key holds the filters requested
 * without a category. The source, client and both caches are instance fields, overwritten by each
 * update and load.
 */
using System.Collections.Concurrent;
using Melnotro.Common.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Edms.VaultCachingClient.AFS.Models;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Utils;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.AFS.ComponentTemplates;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.GenericComponents.Contracts;
using Melnotro.GenericComponents.Contracts.Filters;
using Melnotro.Sdk.DxpAppServer;
using DxpServerSDK;
using DxpServerSDK.Edm.AFS;
using DxpServerSDK.Edm.FCS;
using DxpServerSDK.Extensions;
using Utils = Melnotro.Edp.Search.Common.X2.Utils;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;

internal class GenericComponentsInternalService : IGenericComponentsInternalService
{
    private readonly GenericComponentsCache cache;
    private readonly IAfsComponentService componentService;
    /// <summary>
    /// This single empty collection is returned whenever there is no source or the source is
    /// offline.
    /// </summary>
    private readonly IReadOnlyCollection<IGenericComponentTemplateInfo> emptyTemplatesInfos = [];

    private IReadOnlyCollection<IGenericComponentTemplateInfo> templatesCache;
    private IReadOnlyDictionary<string, IReadOnlyCollection<GenericTypedFilter>> filtersCache;
    private IServerSearchSource serverSearchSource;
    private VaultClient vaultClient;
    /// <summary>
    /// By default loading is allowed. The gate is evaluated on each source update, so a gate
    /// installed later controls all following updates.
    /// </summary>
    private Func<bool> isGenericsLoadingAllowed = () => true;

    public GenericComponentsInternalService(IGenericComponentsCache cache, IAfsComponentService componentService)
    {
        // The interface is cast to the concrete cache class, so any other IGenericComponentsCache
        // implementation throws InvalidCastException here.
        this.cache = (GenericComponentsCache)cache;
        this.componentService = componentService;
    }

    public void OnSearchSourceUpdated(IServerSearchSource newServerSearchSource)
    {
        // When the gate returns false, the whole update is ignored and the previous source, client
        // and caches stay in place.
        if (!isGenericsLoadingAllowed())
            return;

        serverSearchSource = newServerSearchSource;
        vaultClient = new VaultClient(serverSearchSource.ConnectionInfo.ServerUrl);
        var id = serverSearchSource.ConnectionInfo.GetSessionId();
        vaultClient.SessionID = id;
        var isAvailable = !serverSearchSource.IsOffline;
        // An offline source marks the cache unavailable and starts no load.
        cache.SetAvailable(isAvailable);
        if (isAvailable)
            LoadAsync().FireAndForget();
    }

    public Task<IReadOnlyCollection<IGenericComponentTemplateInfo>> GetAllGenericComponentTemplatesAsync()
    {
        if (serverSearchSource is null || serverSearchSource.IsOffline)
            return Task.FromResult(emptyTemplatesInfos);

        // This completes synchronously with whatever the last finished LoadTemplatesAsync
        // assigned.
        return Task.FromResult(templatesCache);
    }

    public void SetIsGenericsInfoLoadingAllowed(Func<bool> isLoadingAllowed)
    {
        isGenericsLoadingAllowed = isLoadingAllowed;
    }

    private static bool IsGenericComponentTemplate(ComponentTemplate template)
    {
        // A template qualifies only with a model link of the DataType that Convert reads as the
        // symbol and a non-empty default. The footprint link is not checked here, so Convert's
        // First throws if it is absent; LoadAsync reports that through ErrorLoading.
        if (template.ModelLinks is not null)
            return template.ModelLinks.Any(ml => ml.DataType == "CB22DA24-E317-11DF-B822-12313F0024A2" && !string.IsNullOrEmpty(ml.DefaultValue));
        return false;
    }

    private IReadOnlyCollection<GenericTypedFilter> ConvertFilters(SearchSourceFilters filters)
    {
        // Each FieldFilters entry yields exactly one converted filter, even when none of its
        // values survive conversion.
        return filters.FieldFilters.Values.Select(ConvertFilter).ToList();
    }

    private GenericTypedFilter ConvertFilter(FilterGroup filter)
    {
        var unitId = filter.ValueDescriptor.Unit?.Id;
        // A group named "FootprintName1" in any letter case is flagged as the footprint filter.
        bool isFootPrintsFilterGroup = string.Equals(filter.Name, "FootprintName1", StringComparison.InvariantCultureIgnoreCase);
        // Only ParameterFilterValue entries are kept; values of any other kind are dropped from
        // the group.
        var values = filter.Values
            .OfType<ParameterFilterValue>()
            .Select(fv => CreateGenericFilterValue(fv, unitId, isFootPrintsFilterGroup));
        var type = filter.IsRange ? FilterType.Range : FilterType.ParameterValue;
        return new(filter.Name, type, isFootPrintsFilterGroup, values.ToList());
    }

    private GenericTypedFilterValue CreateGenericFilterValue(ParameterFilterValue value, DimUnitId? unitId, bool isFootPrintValue)
    {
        var footPrintGuidTask = new AsyncLazy<string>(() => GetFootPrintGuid(value.Value));
        // The footprint search is passed in as an AsyncLazy factory rather than awaited here. A
        // null ResultsCount becomes 0.
        return new GenericTypedFilterValue(value.Value, value.NormalizedValue, unitId, footPrintGuidTask, value.ResultsCount.GetValueOrDefault());
    }

    private async Task<string> GetFootPrintGuid(string footPrintName)
    {
        FootPrintRevisionSearchRequest request = new(footPrintName);
        // Only the first page of the name search is read, and only its first item is used; an
        // empty page gives string.Empty.
        var pageInfo = await (await serverSearchSource.SearchFootPrintRevisionAsync(request)).GetPageAsync(CancellationToken.None);
        var foundComponent = pageInfo.Items.FirstOrDefault();
        return foundComponent is null ? string.Empty : foundComponent.Guid;
    }

    private IGenericComponentTemplateInfo Convert(ComponentTemplate source)
    {
        var templateItemRevisionGuid = source.RevisionGUID;
        var serverGuid = source.VaultGUID;
        var symbolItemGuid = source.ModelLinks!.First(ml => ml.DataType == "CB22DA24-E317-11DF-B822-12313F0024A2").DefaultValue;
        var footprintItemGuid = source.ModelLinks!.First(ml => ml.DataType == "CB09A478-E317-11DF-B822-12313F0024A2").DefaultValue;
        // Parameter names become keys, and a missing default value maps to "". ToDictionary throws
        // on duplicate names.
        var parameters = source.Parameters
            .ToDictionary(p => p.Name, p => p.DefaultValue?.ParameterValue ?? string.Empty);
        // A non-empty type name adds or overwrites "Component Type". For example, {Value:"10k"}
        // with type "Resistor" becomes {Value:"10k", Component Type:"Resistor"}.
        if (!string.IsNullOrEmpty(source.ComponentTypeName))
            parameters["Component Type"] = source.ComponentTypeName;

        return new GenericComponentTemplateInfo(serverGuid, templateItemRevisionGuid, source.ComponentTypeGuid,
            source.ComponentTypeName, source.Name, symbolItemGuid, footprintItemGuid, parameters);
    }

    public async Task LoadAsync()
    {
        try
        {
            // Templates are published before filter loading starts. The filter task is not
            // awaited, so its failures fall outside this try block.
            cache.StartLoading();
            await LoadTemplatesAsync().ConfigureAwait(false);
            cache.FinishLoadingTemplates(templatesCache);
            LoadFiltersAndSaveToCache().FireAndForget();
        }
        catch (Exception e)
        {
            cache.ErrorLoading(e);
        }
    }

    private async Task LoadFiltersAndSaveToCache()
    {
        await LoadFiltersAsync();
        cache.FinishLoadingFilters(filtersCache);
    }

    private async Task LoadTemplatesAsync()
    {
        var basePath = Search.Common.X2.Utils.GetSpecialFolderMelnotroAllUserApplicationData();
        // Template descriptors are searched first and then downloaded below the all-users
        // application data folder. Only after that are they filtered and converted, and
        // templatesCache is replaced in one assignment.
        var componentTemplateDescriptors = await componentService.SearchComponentTemplateGuidsAsync(vaultClient).ConfigureAwait(false);
        var templates = await componentService.DownloadComponentTemplatesAsync(vaultClient, componentTemplateDescriptors, basePath).ConfigureAwait(false);
        templatesCache = templates.Where(IsGenericComponentTemplate).Select(Convert).ToList();
    }

    private async Task LoadFiltersAsync()
    {
        var allCategories = await serverSearchSource.GetCategoriesAsync().ConfigureAwait(false);
        List<CategoryValue> subCategories = [];
        // Every descendant at any depth is appended to the same list. For example, top-level A
        // with child B and grandchild C gives allCategories [A, B, C].
        allCategories.ForEach(c => subCategories.AddRange(GetAllSubcategories(c)));
        allCategories.AddRange(subCategories);
        Dictionary<string, IReadOnlyCollection<GenericTypedFilter>> result = [];
        // With hierarchical facets, one bulk request is matched to each category by id. Otherwise
        // one request is sent per category.
        if (serverSearchSource.IsHierarchicalFacetsSupported)
        {
            // GetFilters writes into result while the no-category request only returns a pair;
            // that pair is added after WhenAll, so result is never written from two tasks at once.
            var filtersTask = GetFilters(allCategories, result);
            var filtersForAllCategoriesTask = GetFiltersForCategory(null);
            await Task.WhenAll([filtersTask, filtersForAllCategoriesTask]).ConfigureAwait(false);
            var filters = filtersForAllCategoriesTask.Result;
            if (filters.Value.Any())
                result[filters.Key] = filters.Value;
        }
        else
        {
            var allGetFiltersTasks = allCategories.Select(GetFiltersForCategory).ToList();
            // The null entry requests filters across all categories and comes back under the ""
            // key.
            allGetFiltersTasks.Add(GetFiltersForCategory(null));
            var filters = await Task.WhenAll(allGetFiltersTasks).ConfigureAwait(false);
            foreach (var filter in filters)
            {
                // Categories with no converted filters are skipped, and a later entry with the
                // same Value key overwrites an earlier one.
                if (filter.Value.Any())
                    result[filter.Key] = filter.Value;
            }
        }

        // filtersCache is replaced only after every request has finished.
        filtersCache = result;
    }

    private List<CategoryValue> GetAllSubcategories(CategoryValue category)
    {
        // Direct children come first, followed by each child's descendants in depth-first order.
        List<CategoryValue> subcategories = [];
        subcategories.AddRange(category.SubValues);
        foreach (var subValue in category.SubValues)
            subcategories.AddRange(GetAllSubcategories(subValue));
        return subcategories;
    }

    private async Task<KeyValuePair<string, IReadOnlyCollection<GenericTypedFilter>>> GetFiltersForCategory(CategoryValue? categoryValue)
    {
        // A source that does not provide filters yields a default pair whose Key and Value are
        // null.
        if (serverSearchSource is not IFiltersProvider filterProvider)
            return default;
        var filterParents = categoryValue is null ? [] : new[] { categoryValue };
        var filters = await filterProvider.GetAvailableFiltersByCategoriesAsync(filterParents, true).ConfigureAwait(false);
        var categoryValueId = categoryValue?.Value ?? string.Empty;
        return new KeyValuePair<string, IReadOnlyCollection<GenericTypedFilter>>(categoryValueId, ConvertFilters(filters));
    }

    private async Task GetFilters(IEnumerable<CategoryValue> categories, Dictionary<string, IReadOnlyCollection<GenericTypedFilter>> filters)
    {
        if (serverSearchSource is not IFiltersProvider filterProvider)
            return;
        var availableFilters = await filterProvider.GetAvailableFiltersAsync().ConfigureAwait(false);
        // The dictionary is copied with case-insensitive keys, so category ids match regardless of
        // letter case.
        availableFilters = new Dictionary<string, SearchSourceFilters>(availableFilters, StringComparer.OrdinalIgnoreCase);
        categories.ForEach(categoryValue =>
        {
            // The lookup uses the category's Id, but the result is stored under its Value.
            var categoryValueId = categoryValue?.Id?.ToString() ?? string.Empty;
            if (!availableFilters.TryGetValue(categoryValueId, out var value))
                return;
            var convertedFiltersValue = ConvertFilters(value);
            if (!convertedFiltersValue.Any())
                return;
            var categoryValueKey = categoryValue?.Value ?? string.Empty;
            filters[categoryValueKey] = convertedFiltersValue;
        });
    }
}
