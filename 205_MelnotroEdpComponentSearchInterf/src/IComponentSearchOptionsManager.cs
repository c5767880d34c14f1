/*
 * Declares load and save pairs for each group of component search settings, plus the fixed static
 * settings and helpers for registry paths. Search results, favorite filters, categories and
 * filters are stored under a caller-given key, so one implementation holds several independent
 * copies of each. The other groups are single.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// Loads and saves the component search's settings (the main ones, search results, filters,
/// favorite filters, component details, categories, libraries, generic components, global
/// libraries) and composes its registry paths.
/// </summary>
public interface IComponentSearchOptionsManager
{
    StaticSettings StaticSettings { get; }

    ConfigurableSettings LoadSettings();

    void SaveSettings(ConfigurableSettings settings);

    void SaveSearchSettings(string key, SearchResultSettings settings);

    SearchResultSettings LoadSearchSettings(string key);

    /// <summary>
    /// Lets a caller tell whether settings were saved under a key before loading them with
    /// LoadSearchSettings.
    /// </summary>
    bool IsSearchSettingExist(string key);

    void SaveComponentDetailsSettings(ComponentDetailsSettings settings);

    ComponentDetailsSettings LoadComponentDetailsSettings();

    void SaveLibrariesSettings(LibrariesSettings settings);

    LibrariesSettings LoadLibrariesSettings();

    void SaveGenericComponentSettings(GenericComponentSettings settings);

    GenericComponentSettings LoadGenericComponentSettings();

    void SaveFavoriteFiltersSettings(string key, FavoriteFiltersSettings settings);

    FavoriteFiltersSettings LoadFavoriteFiltersSettings(string key);

    void SaveCategoriesSettings(string key, CategoriesSettings settings);

    CategoriesSettings LoadCategoriesSettings(string key);

    void SaveGlobalLibrariesSettings(GlobalLibrariesSettings settings);

    GlobalLibrariesSettings LoadGlobalLibrariesSettings();

    FiltersSettings LoadFiltersSettings(string key);

    void SaveFiltersSettings(string key, FiltersSettings settings);

    string GetColumnSelectionRegKey();

    /// <summary>
    /// Builds a full registry path from a key format string; GetColumnSelectionRegKey answers the
    /// key used for column selection.
    /// </summary>
    string ComposeRegistryPathForKey(string keyFormat);
}
