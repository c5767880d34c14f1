using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A source that offers parameter filters: those of the given categories, or all of them by
/// category.
/// </summary>
public interface IFiltersProvider
{
    Task<SearchSourceFilters> GetAvailableFiltersByCategoriesAsync(IEnumerable<CategoryValue> categories, bool ignoreCategoriesProcessing = false);

    Task<IDictionary<string, SearchSourceFilters>> GetAvailableFiltersAsync();
}
