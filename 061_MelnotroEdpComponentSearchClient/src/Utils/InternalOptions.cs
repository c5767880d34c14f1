/*
 * Exposes component-search feature switches, read from the client's internal options store. Each
 * switch is wrapped in a Lazy so the store is consulted only on first access. The value is then
 * fixed for the life of this instance, and later option changes are not seen. Each switch has a
 * default for when its option does not exist, and the defaults differ from switch to switch.
 * IsOnlyManagedSources is the exception: a plain settable flag that never touches the store.
 */
namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

using System;

using RT_ClientServerInterface;

using SharedCore.Utils.X2.Platform.BOM;

using Melnotro.Edp.ComponentSearch.Interfaces;

internal sealed class InternalOptions : Melnotro.Edp.ComponentSearch.Interfaces.IInternalOptions
{
    /// <summary>
    /// Option keys looked up in the store; each getter below pairs one key with its fallback.
    /// </summary>
    private const string UnmanagedLibrariesOptionName = "Legacy.UnManagedLibraries";
    private const string LegacyAfsFiltersOptionName = "ComponentSearch.LegacyAFS.Filters";
    private const string BackgroundCachingEnabledOptionName = "ComponentSearch.BackgroundCaching";
    private const string BackgroundCachingThreadsOptionName = "ComponentSearch.BackgroundCaching.Threads";
    private const string PerformanceMetricsOptionName = "ComponentPartSearch.PerformanceMetrics";
    private const string IngridFilteringOptionName = "ComponentSearch.InGridFiltering";
    private const string AutoSearchOptionName = "ComponentSearch.AutoSearch";
    private const string GenericComponentsLogicEnabledOptionName = "ComponentSearch.GenericComponents";
    private const string AdoptionLogicEnabledOptionName = "ComponentSearch.ComponentsAdoptionEnabled";
    /// <summary>
    /// One Lazy per switch, created in the constructor. With the default Lazy mode, concurrent
    /// first reads run the getter once, and an exception thrown by a getter is cached and rethrown
    /// on every later read.
    /// </summary>
    private readonly Lazy<bool> isLegacyLibrarySupported;
    private readonly Lazy<bool> isLegacyAfsFiltersSupported;
    private readonly Lazy<bool> isBackgroundCachingEnabled;
    private readonly Lazy<int> backgroundCachingThreads;
    private readonly Lazy<bool> isPerformanceMetricsEnabled;
    private readonly Lazy<bool> isUnmanagedComponentsInGridFilteringEnabled;
    private readonly Lazy<bool> isAutoSearchEnabled;
    private readonly Lazy<bool> isGenericComponentsLogicEnabled;
    private readonly Lazy<bool> isComponentsAdoptionLogicEnabled;
    private readonly Lazy<bool> isGlobalLibrariesLogicEnabled;

    private const string GlobalLibrariesOptionName = "EDMS.GlobalLibraries";

    /// <summary>
    /// Fetched from the global client on every use, so one getter may ask the client for the
    /// options manager twice (existence check, then read).
    /// </summary>
    private static RT_ClientServerInterface.IInternalOptions Manager => DXP.GlobalVars.Client.GetInternalOptions();

    public InternalOptions()
    {
        this.isLegacyLibrarySupported = new Lazy<bool>(GetIsLegacyLibrarySupported);
        this.isLegacyAfsFiltersSupported = new Lazy<bool>(GetLegacyAfsFiltersSupported);
        this.isBackgroundCachingEnabled = new Lazy<bool>(GetBackgroundCachingEnabled);
        this.backgroundCachingThreads = new Lazy<int>(GetBackgroundCachingThreads);
        this.isPerformanceMetricsEnabled = new Lazy<bool>(GetPerformanceMetricsEnabled);
        this.isUnmanagedComponentsInGridFilteringEnabled = new Lazy<bool>(GetIsUnmanagedComponentsInGridFilteringEnabled);
        this.isAutoSearchEnabled = new Lazy<bool>(GetIsAutoSearchEnabled);
        this.isGenericComponentsLogicEnabled = new Lazy<bool>(GetIsGenericComponentsLogicEnabled);
        this.isComponentsAdoptionLogicEnabled = new Lazy<bool>(GetIsAdoptionLogicEnabled);
        this.isGlobalLibrariesLogicEnabled = new Lazy<bool>(GetIsGlobalLibrariesLogicEnabled);
    }

    public bool IsLegacyLibrarySupported => this.isLegacyLibrarySupported.Value;
    public bool IsLegacyAfsFiltersSupported => this.isLegacyAfsFiltersSupported.Value;
    /// <summary>
    /// Auto-property, false unless a caller sets it. No option key is read for it.
    /// </summary>
    public bool IsOnlyManagedSources { get; set; }
    public bool IsBackgroundCachingEnabled => this.isBackgroundCachingEnabled.Value;
    public int BackgroundCachingThreads => this.backgroundCachingThreads.Value;
    public bool IsPerformanceMetricsEnabled => this.isPerformanceMetricsEnabled.Value;

    public bool IsUnmanagedComponentsInGridFilteringEnabled => this.isUnmanagedComponentsInGridFilteringEnabled.Value;
    public bool IsAutoSearchEnabled => this.isAutoSearchEnabled.Value;
    public bool IsGenericComponentsLogicEnabled => this.isGenericComponentsLogicEnabled.Value;
    public bool IsComponentsAdoptionLogicEnabled => this.isComponentsAdoptionLogicEnabled.Value;
    public bool IsGlobalLibrariesLogicEnabled => this.isGlobalLibrariesLogicEnabled.Value;

    /// <summary>
    /// Enabled unless the option exists and is false. Absent gives true; present and false gives
    /// false.
    /// </summary>
    private static bool GetIsLegacyLibrarySupported() =>
        !Manager.OptionExists(UnmanagedLibrariesOptionName) || Manager.ReadBoolean(UnmanagedLibrariesOptionName);

    /// <summary>
    /// Off by default: true only when the option both exists and reads true.
    /// </summary>
    private static bool GetLegacyAfsFiltersSupported() =>
        Manager.OptionExists(LegacyAfsFiltersOptionName) && Manager.ReadBoolean(LegacyAfsFiltersOptionName);

    /// <summary>
    /// Same absent-means-enabled pattern as the legacy-library switch.
    /// </summary>
    private static bool GetBackgroundCachingEnabled() =>
        !Manager.OptionExists(BackgroundCachingEnabledOptionName)
        || Manager.ReadBoolean(BackgroundCachingEnabledOptionName);

    /// <summary>
    /// Uses the stored integer as-is when present, otherwise 4.
    /// </summary>
    private static int GetBackgroundCachingThreads() =>
        Manager.OptionExists(BackgroundCachingThreadsOptionName)
            ? Manager.ReadInteger(BackgroundCachingThreadsOptionName)
            : 4;

    /// <summary>
    /// Off unless explicitly set to true.
    /// </summary>
    private static bool GetPerformanceMetricsEnabled() =>
        Manager.OptionExists(PerformanceMetricsOptionName) && Manager.ReadBoolean(PerformanceMetricsOptionName);

    /// <summary>
    /// Off unless explicitly set to true.
    /// </summary>
    private static bool GetIsUnmanagedComponentsInGridFilteringEnabled() =>
        Manager.OptionExists(IngridFilteringOptionName) && Manager.ReadBoolean(IngridFilteringOptionName);

    /// <summary>
    /// Absent-means-enabled. For example, with no "ComponentSearch.AutoSearch" option this returns
    /// true; with the option set to false it returns false.
    /// </summary>
    private static bool GetIsAutoSearchEnabled() =>
        !Manager.OptionExists(AutoSearchOptionName)
        || Manager.ReadBoolean(AutoSearchOptionName);

    /// <summary>
    /// Absent-means-enabled.
    /// </summary>
    private static bool GetIsGenericComponentsLogicEnabled() =>
        !Manager.OptionExists(GenericComponentsLogicEnabledOptionName)
        || Manager.ReadBoolean(GenericComponentsLogicEnabledOptionName);

    /// <summary>
    /// Absent-means-enabled.
    /// </summary>
    private static bool GetIsAdoptionLogicEnabled() =>
        !Manager.OptionExists(AdoptionLogicEnabledOptionName)
        || Manager.ReadBoolean(AdoptionLogicEnabledOptionName);

    /// <summary>
    /// Off unless the option exists and reads true, matching the AFS-filter and metrics switches
    /// rather than the absent-means-enabled ones.
    /// </summary>
    private static bool GetIsGlobalLibrariesLogicEnabled() =>
        Manager.OptionExists(GlobalLibrariesOptionName)
        && Manager.ReadBoolean(GlobalLibrariesOptionName);
}
