using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

/// <summary>
/// A source whose components are sorted into a tree of categories.
/// </summary>
public interface IHierarchicalSearchSource
{
    Task<List<CategoryValue>> GetCategoriesAsync();
}
