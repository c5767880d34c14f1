using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.Search.Common.Interfaces.Analytics;

/// <summary>
/// Usage analytics of the searches: features used, values, and timings (reported when the
/// returned object is disposed), in the monitor's Scope unless a scope is given.
/// </summary>
public interface IAnalyticsMonitor
{
    string Scope { get; set; }

    bool DebugMode { get; set; }

    void TrackFeature(string feature);

    void TrackFeatureStart(string feature);

    void TrackFeatureStop(string feature);

    void TrackFeatureCancel(string feature);

    void TrackValue(string name, int value);

    void TrackValue(string name, int value, string scope);

    void TrackValueBoolean(string name, bool value);

    IDisposable TrackTiming(string feature);

    IDisposable TrackPerformance(string feature, IUiDispatcher dispatcher = null);

    IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null);

    IDisposable CreateServerPerformanceBenchmark(string feature, IUiDispatcher dispatcher = null);
}
