namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// The host's internal options that switch the component search's features (legacy libraries and
/// filters, background caching, metrics, in-grid filtering, auto search, generic components,
/// adoption, global libraries), and whether only managed sources are shown.
/// </summary>
public interface IInternalOptions
{
    bool IsLegacyLibrarySupported { get; }

    bool IsLegacyAfsFiltersSupported { get; }

    bool IsOnlyManagedSources { get; set; }

    bool IsBackgroundCachingEnabled { get; }

    int BackgroundCachingThreads { get; }

    bool IsPerformanceMetricsEnabled { get; }

    bool IsUnmanagedComponentsInGridFilteringEnabled { get; }

    bool IsAutoSearchEnabled { get; }

    bool IsGenericComponentsLogicEnabled { get; }

    bool IsComponentsAdoptionLogicEnabled { get; }

    bool IsGlobalLibrariesLogicEnabled { get; }
}
