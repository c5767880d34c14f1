/*
 * Serves generic component filters and their loading status from a cache passed to the
 * constructor. The status properties forward directly to that cache. GetFilters looks up the
 * filters for one component type, and returns a shared empty collection when there are no filters.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;
using Melnotro.GenericComponents.Contracts;
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.Edp.ComponentSearch.Plugin.Generics;

internal class GenericComponentsService : Melnotro.GenericComponents.Contracts.IGenericComponentsService
{
    private static readonly IReadOnlyCollection<IGenericTypedFilter> EmptyFilters = Array.Empty<GenericTypedFilter>();

    /// <summary>
    /// The cache is static, so every instance shares it and each new construction replaces the
    /// cache for all of them.
    /// </summary>
    private static IGenericComponentsCache cache;

    public GenericComponentsService(IGenericComponentsCache cache)
    {
        GenericComponentsService.cache = cache;
    }
    public bool IsAvailable => cache.IsAvailable;

    public bool IsFiltersLoading => cache.IsLoading;

    public System.Threading.Tasks.Task FiltersLoadingTask => cache.LoadingTask;

    public string ErrorMessage => cache.ErrorMessage;

    public IReadOnlyCollection<IGenericTypedFilter> GetFilters(string componentType)
    {
        // A null type becomes an empty string, so the lookup uses an empty-string key instead of
        // null.
        componentType = componentType ?? string.Empty;
        var dictionary = cache.Filters;
        if (dictionary is null)
        {
            return EmptyFilters;
        }

        if (!dictionary.TryGetValue(componentType, out var value))
        {
            return EmptyFilters;
        }

        return value;
    }
}
