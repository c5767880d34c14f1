/*
 * Stores component-search preferences through the inherited Load and Save methods, with each value
 * addressed by a section constant and a key. The search-result, favourite-filter, category and
 * filter sections take a caller key, so several entries can coexist there. The other sections use
 * the fixed Key or ComponentDetailsSectionKey, which makes each of them a single entry. The main
 * configurable settings are cached after the first load, and a save replaces the cache. The class
 * also builds registry paths from the client's special key, and its IComponentSearchOptions calls
 * use the same stored entry as the global-libraries methods.
 */
using Melnotro.Edp.Search.Common.X2.Options;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.X2.Analytics;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings.Filter;
using DXP;
using RT_ComponentSearch;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils
{
    /// <summary>
    /// Provides methods to load and save settings related on components search.
    /// </summary>
    internal class ComponentSearchOptionsManager : BaseOptionsManager, IComponentSearchOptionsManager, IComponentSearchOptions
    {
        /// <summary>
        /// Holds the settings server name passed to the base class and the format for the
        /// column-selection registry path.
        /// </summary>
        public StaticSettings StaticSettings { get; }

        private const string Section = "Settings";
        /// <summary>
        /// Several sections share this key; only the section name keeps their entries apart.
        /// </summary>
        private const string Key = "Serialized";
        private const string SearchResultSection = "SearchResult";
        private const string FilterResultSection = "FilterResult";
        private const string FavoriteFilterResultSection = "FavoriteFilterResult";
        private const string ComponentDetailsSection = "ComponentDetails";
        private const string CategoriesSection = "CategoriesSection";
        private const string LibrariesSection = "LibrariesSection";
        private const string ComponentDetailsSectionKey = "ComponentDetailsCommonSettings";
        private const string GenericComponentsSection = "GenericComponentsSection";
        private const string GlobalLibrariesSection = "GlobalLibrariesSection";

        private readonly ConfigurableSettings defaultSettings;

        /// <summary>
        /// Null until the first LoadSettings or SaveSettings call. After that, reads come from
        /// here, so changes made to the store by other code are not picked up.
        /// </summary>
        private ConfigurableSettings currentValue;

        /// <inheritdoc cref="ComponentSearchOptionsManager"/>
        /// <param name="staticSettings">Configurable settings for CS SDK</param>
        /// <param name="defaultSettings">Default configuration settings for component search SDK</param>
        public ComponentSearchOptionsManager(StaticSettings staticSettings, ConfigurableSettings defaultSettings)
            : base(staticSettings.SettingsServerName)
        {
            // staticSettings is dereferenced in the base-constructor call before this body runs,
            // so passing null throws there.
            StaticSettings = staticSettings;
            this.defaultSettings = defaultSettings;
        }

        /// <inheritdoc />
        public ConfigurableSettings LoadSettings()
        {
            // Loads once and caches the result. If Load yields null, the ?? test sees null again
            // on the next call, so that call loads again.
            return currentValue ?? (currentValue = Load(Section, Key, defaultSettings));
        }

        /// <inheritdoc />
        public void SaveSettings(ConfigurableSettings settings)
        {
            // The cache is updated before Save, so later LoadSettings calls return this instance
            // even if Save throws.
            currentValue = settings;
            Save(Section, Key, currentValue);
        }

        /// <inheritdoc />
        public void SaveSearchSettings(string key, SearchResultSettings settings)
        {
            Save(SearchResultSection, key, settings);
        }

        /// <inheritdoc />
        public void SaveComponentDetailsSettings(ComponentDetailsSettings settings)
        {
            Save(ComponentDetailsSection, ComponentDetailsSectionKey, settings);
        }

        /// <inheritdoc />
        public void SaveLibrariesSettings(LibrariesSettings settings)
        {
            Save(LibrariesSection, Key, settings);
        }
        
        /// <inheritdoc />
        public void SaveGenericComponentSettings(GenericComponentSettings settings)
        {
            // The tiles-view mode is reported to GenericComponentsMonitor on every save, before
            // the settings are stored.
            GenericComponentsMonitor.TrackUiMode(settings.IsTilesViewMode);
            Save(GenericComponentsSection, Key, settings);
        }

        /// <inheritdoc />
        public void SaveFavoriteFiltersSettings(string key, FavoriteFiltersSettings settings)
        {
            Save(FavoriteFilterResultSection, key, settings);
        }

        /// <inheritdoc />
        public void SaveCategoriesSettings(string key, CategoriesSettings settings)
        {
            Save(CategoriesSection, key, settings);
        }

        /// <inheritdoc />
        public void SaveGlobalLibrariesSettings(GlobalLibrariesSettings settings)
        {
            Save(GlobalLibrariesSection, Key, settings);
        }

        /// <inheritdoc />
        public CategoriesSettings LoadCategoriesSettings(string key)
        {
            // For this keyed section the fallback given to Load is null, unlike the Default
            // instances used for the single-entry sections below.
            return Load<CategoriesSettings>(CategoriesSection, key, null);
        }
        
        /// <inheritdoc />
        public FavoriteFiltersSettings LoadFavoriteFiltersSettings(string key)
        {
            return Load<FavoriteFiltersSettings>(FavoriteFilterResultSection, key, null);
        }

        /// <inheritdoc />
        public ComponentDetailsSettings LoadComponentDetailsSettings()
        {
            return Load<ComponentDetailsSettings>(ComponentDetailsSection, ComponentDetailsSectionKey, null);
        }

        /// <inheritdoc />
        public SearchResultSettings LoadSearchSettings(string key)
        {
            return Load<SearchResultSettings>(SearchResultSection, key, null);
        }

        /// <inheritdoc />
        public LibrariesSettings LoadLibrariesSettings()
        {
            return Load<LibrariesSettings>(LibrariesSection, Key, LibrariesSettings.Default);
        }

        /// <inheritdoc />
        public GenericComponentSettings LoadGenericComponentSettings()
        {
            return Load<GenericComponentSettings>(GenericComponentsSection, Key, GenericComponentSettings.Default);
        }

        /// <inheritdoc />
        public GlobalLibrariesSettings LoadGlobalLibrariesSettings()
        {
            return Load<GlobalLibrariesSettings>(GlobalLibrariesSection, Key, GlobalLibrariesSettings.Default);
        }
        
        /// <inheritdoc />
        public Interfaces.Settings.Filter.FiltersSettings LoadFiltersSettings(string key)
        {
            // A missing stored entry is replaced by an empty FilterSettingsData, so this method
            // never returns null.
            var filterSettingsData = Load<FilterSettingsData>(FilterResultSection, key, null) 
            ?? new FilterSettingsData();
            var settings = new Interfaces.Settings.Filter.FiltersSettings();
            settings.LoadData(filterSettingsData);

            return settings;
        }

        /// <inheritdoc />
        public void SaveFiltersSettings(string key, Interfaces.Settings.Filter.FiltersSettings settings)
        {
            // Stores the FilterSettingsData form, which is the type LoadFiltersSettings reads
            // back.
            var data = settings.GetData();
            Save(FilterResultSection, key, data);
        }

        /// <inheritdoc />
        public string GetColumnSelectionRegKey()
        {
            var regKey = GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();

            // A null or empty special key gives an empty string. Otherwise, with a key K and a
            // format containing {0}, the result is that format with K put in place of {0}.
            if (string.IsNullOrEmpty(regKey))
            {
                return string.Empty;
            }

            return string.Format(StaticSettings.ColumnSelectionRegKeyPathFormat, regKey);
        }

        /// <inheritdoc />
        public string ComposeRegistryPathForKey(string keyFormat)
        {
            var regKey = GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();

            if (string.IsNullOrEmpty(regKey))
            {
                return string.Empty;
            }

            // Builds the path the same way as GetColumnSelectionRegKey, but with a format the
            // caller supplies. A format that uses an index above {0} makes string.Format throw
            // FormatException.
            return string.Format(keyFormat, regKey);
        }

        /// <inheritdoc />
        public bool IsSearchSettingExist(string key)
        {
            // Checks only the search-result section.
            return IsSettingExist(SearchResultSection, key);
        }

        #region IComponentSearchOptions

        /// <inheritdoc />
        public ISharedLibrariesSettings GetSharedLibrariesSettings()
        {
            // Reads the same section and key as LoadGlobalLibrariesSettings, so both interfaces
            // see one stored value.
            return Load(GlobalLibrariesSection, Key, GlobalLibrariesSettings.Default);
        }

        /// <inheritdoc />
        public void SetSharedLibrariesSettings(ISharedLibrariesSettings argSharedLibrariesSettings)
        {
            // Writes the same entry that SaveGlobalLibrariesSettings writes, so whichever call
            // runs last wins.
            Save(GlobalLibrariesSection, Key, argSharedLibrariesSettings);
        }

        #endregion
    }
}
