namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager: the favorite filter
/// groups of a source.
/// </summary>
public class FavoriteFiltersSettings
{
    public FavoriteFiltersSettings(List<FavoriteFilterSetting> favoriteFiltersInfo)
    {
        FavoriteFiltersInfo = favoriteFiltersInfo;
    }

    public List<FavoriteFilterSetting> FavoriteFiltersInfo { get; }
}
