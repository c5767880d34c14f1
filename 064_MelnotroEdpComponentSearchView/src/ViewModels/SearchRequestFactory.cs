/*
 * Builds a SearchRequest from the search context view model, the categories panel and the stored
 * request parameters, reading all three anew on every call. The parameterless Create measures the
 * page size first and then delegates to Create(pageSize). That overload collects the parameter
 * filters, the category filters and the only-latest flag into one FiltersToApply, then adds the
 * keyword, keys, sort order and display flags.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

internal class SearchRequestFactory
{
    private readonly SearchContextViewModel contextSearchViewModel;
    private readonly CategoriesPanelViewModel categoriesPanel;
    private readonly SearchRequestParameters searchRequestParameters;

    public SearchRequestFactory(SearchContextViewModel contextSearchViewModel, CategoriesPanelViewModel categoriesPanel, SearchRequestParameters searchRequestParameters)
    {
        this.contextSearchViewModel = contextSearchViewModel;
        this.categoriesPanel = categoriesPanel;
        this.searchRequestParameters = searchRequestParameters;
    }

    private FiltersToApply GetFiltersToApply()
    {
        var parameterFilters = GetParameterFilters();
        var categoryFilters = GetCategoryFilters();
        return new FiltersToApply(parameterFilters, categoryFilters, contextSearchViewModel.IsOnlyLatest);
    }

    private List<FilterGroup> GetParameterFilters()
    {
        // ToDictionary throws if either list holds two groups with the same Id.
        Dictionary<string, FilterGroup> hiddenFilters = searchRequestParameters.HiddenParameterFilters.Select(x => x.Copy()).ToDictionary(x => x.Id);
        Dictionary<string, FilterGroup> userFilters = searchRequestParameters.ParameterFilters.Select(x => x.Copy()).ToDictionary(x => x.Id);

        var result = new List<FilterGroup>();

        // A hidden group is kept only when no user group shares its Id, so the user's group wins.
        // For example, hidden {A, B} and user {B, C} give A, the user's B, and C.
        foreach (var userFilter in hiddenFilters)
        {
            if (!userFilters.ContainsKey(userFilter.Key))
            {
                result.Add(userFilter.Value);
            }
        }

        result.AddRange(userFilters.Values);

        return result;
    }

    private List<CategoryValue> GetCategoryFilters()
    {
        // In similar-search mode the panel's selection is ignored, and the source's root category
        // becomes the only category filter.
        var isSimilarSearchMode = contextSearchViewModel.SearchSource as ISimilarSearchSource;
        if (isSimilarSearchMode == null)
        {
            return categoriesPanel.GetSelectedRecursively();
        }

        return new List<CategoryValue>() { isSimilarSearchMode.RootCategory };
    }

    internal SearchRequest Create()
    {
        // The page size comes from the context view model at call time. Callers that already know
        // a size use the other overload instead.
        int pageSize = contextSearchViewModel.MeasurePageSize();

        return Create(pageSize);
    }

    internal SearchRequest Create(int pageSize)
    {
        var filters = GetFiltersToApply();
        var keyword = searchRequestParameters.Keyword;
        var multipleKeys = searchRequestParameters.MultipleKeys;
        var sortDescriptions = searchRequestParameters.SortDescriptions;

        var showFilters = contextSearchViewModel.ShowFilters;
        var isFindSimilarSearchMode = contextSearchViewModel.IsFindSimilarSearchMode;
        return new SearchRequest(keyword, multipleKeys, pageSize, filters, showFilters, sortDescriptions, isFindSimilarSearchMode, false);
    }
}
