namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;

/// <summary>
/// The stored form of a search's filter settings.
/// </summary>
public class FilterSettingsData
{
}
