using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;

/// <summary>
/// The stored form of a search's filter settings: the keyword, the chosen filters (with and
/// without all their available values) and the column sorting.
/// </summary>
public class FilterSettingsData
{
    public string Keyword { get; set; }

    public List<FilterGroup> ParameterFilters { get; set; }

    public List<FilterGroup> ParameterFiltersWithAllAvailableValues { get; set; }

    public List<CustomColumnSortDescription> SortDescriptions { get; set; }
}
