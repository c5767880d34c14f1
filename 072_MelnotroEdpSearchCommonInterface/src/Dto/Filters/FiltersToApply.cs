namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// What a search is narrowed by: parameter filters (all must pass), the chosen categories, and
/// whether only the latest revisions count. No list means no filter of that kind.
/// </summary>
public class FiltersToApply
{
    public FiltersToApply(IEnumerable<FilterGroup> fieldFilters, IEnumerable<CategoryValue> categories, bool isOnlyLatest)
    {
        FieldFilters = fieldFilters ?? Enumerable.Empty<FilterGroup>();
        Categories = categories;
        IsOnlyLatest = isOnlyLatest;
    }

    public IEnumerable<FilterGroup> FieldFilters { get; }

    public IEnumerable<CategoryValue> Categories { get; }

    public bool IsOnlyLatest { get; }
}
