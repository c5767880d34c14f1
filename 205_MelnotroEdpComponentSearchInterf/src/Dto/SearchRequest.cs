using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// One search of a source: the keyword (or several keys), the page size, the filters to apply,
/// whether the result brings its filters (and categories among them), the column sorting, and
/// whether categories are left out of the query.
/// </summary>
public class SearchRequest
{
    public SearchRequest(
        string keyword,
        IEnumerable<string> multipleKeys,
        int pageSize,
        FiltersToApply filters,
        bool includeFiltersInResult,
        IEnumerable<CustomColumnSortDescription> sortDescriptions,
        bool includeCategoryInFacets,
        bool ignoreCategoriesProcessing)
    {
        Keyword = keyword;
        MultipleKeys = multipleKeys;
        PageSize = pageSize;
        Filters = filters;
        IncludeFiltersInResult = includeFiltersInResult;
        SortDescriptions = sortDescriptions;
        IncludeCategoryInFacets = includeCategoryInFacets;
        IgnoreCategoriesProcessing = ignoreCategoriesProcessing;
    }

    public string Keyword { get; }

    public IEnumerable<string> MultipleKeys { get; }

    public int PageSize { get; }

    public FiltersToApply Filters { get; }

    public bool IncludeFiltersInResult { get; }

    public IEnumerable<CustomColumnSortDescription> SortDescriptions { get; }

    public bool IncludeCategoryInFacets { get; }

    public bool IgnoreCategoriesProcessing { get; private set; }

    /// <summary>
    /// The request that asks nothing (no keyword, keys or filters): what a reader holds before its
    /// first search and after a reset.
    /// </summary>
    public static SearchRequest Empty { get; } = new SearchRequest(null, null, 0, null, false, null, false, false);

    public bool IsEmpty => Keyword == null && MultipleKeys == null && Filters == null;

    public void SetIgnoreCategoriesProcessing(bool ignoreCategoriesProcessing)
    {
        IgnoreCategoriesProcessing = ignoreCategoriesProcessing;
    }
}
