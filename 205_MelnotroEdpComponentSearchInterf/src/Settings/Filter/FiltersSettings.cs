namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;

/// <summary>
/// A search's filter settings, loaded from and saved as their stored data.
/// </summary>
public class FiltersSettings
{
    private FilterSettingsData data = new();

    public void LoadData(FilterSettingsData filterSettingsData)
    {
        data = filterSettingsData ?? new FilterSettingsData();
    }

    public FilterSettingsData GetData() => data;
}
