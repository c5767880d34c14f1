namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// The filters a source's results offer: parameter filters by id, the categories and the total
/// count of results they were taken from (none when the source did not count them).
/// </summary>
public class SearchSourceFilters
{
    public static readonly SearchSourceFilters Empty = new(new Dictionary<string, FilterGroup>(), new HashSet<CategoryValue>(), 0);

    public SearchSourceFilters(IDictionary<string, FilterGroup> fieldFilters, ISet<CategoryValue> categories, long? totalCount)
    {
        FieldFilters = fieldFilters;
        Categories = categories;
        TotalCount = totalCount;
    }

    public IDictionary<string, FilterGroup> FieldFilters { get; }

    public ISet<CategoryValue> Categories { get; }

    public long? TotalCount { get; }
}
