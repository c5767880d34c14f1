/*
 * Converts a search's request parameters to stored filter data and back, holding one
 * FilterSettingsData as its only state. The parameters constructor and LoadData replace that data,
 * SearchRequestParameters builds new parameters from it on each read, and GetData hands it out as
 * is.
 */
namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;

/// <summary>
/// A search's filter settings, loaded from and saved as their stored data, made from and read
/// back as a search's request parameters.
/// </summary>
public class FiltersSettings
{
    private FilterSettingsData data = new();

    public FiltersSettings()
    {
    }

    public FiltersSettings(SearchRequestParameters searchRequestParameters)
    {
        data = new FilterSettingsData
        {
            Keyword = searchRequestParameters.Keyword,
            ParameterFilters = searchRequestParameters.ParameterFilters,
            ParameterFiltersWithAllAvailableValues = searchRequestParameters.ParameterFiltersWithAllAvailableValues,
            SortDescriptions = searchRequestParameters.SortDescriptions,
        };
    }

    /// <summary>
    /// Each read yields a new object, but its filter and sort lists are the same list objects the
    /// data holds.
    /// </summary>
    public SearchRequestParameters SearchRequestParameters => new SearchRequestParameters
    {
        Keyword = data.Keyword,
        ParameterFilters = data.ParameterFilters,
        ParameterFiltersWithAllAvailableValues = data.ParameterFiltersWithAllAvailableValues,
        SortDescriptions = data.SortDescriptions,
    };

    public void LoadData(FilterSettingsData filterSettingsData)
    {
        // A null argument loads empty data, so data is never null here.
        data = filterSettingsData ?? new FilterSettingsData();
    }

    public FilterSettingsData GetData() => data;
}
