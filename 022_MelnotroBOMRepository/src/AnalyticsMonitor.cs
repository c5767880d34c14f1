/*
 * Forwards feature-usage events to the host client's analytics monitor and tags each event with
 * this instance's Scope. The underlying monitor is fetched once in the static constructor and
 * shared by all instances, so Scope is the only per-instance state. TrackTiming pairs a start
 * event and a stop event through a disposable.
 */
namespace Melnotro.BOM.Repository;

using System;
using DXP;

public sealed class AnalyticsMonitor : IAnalyticsMonitor
{
    private static readonly RT_AnalyticsMonitorInterface.IAnalyticsMonitor Monitor;

    public string? Scope { get; set; }

    /// <summary>
    /// Runs once, before the type is first used; if fetching the monitor throws, every later use of
    /// the type fails with a type-initialization error.
    /// </summary>
    static AnalyticsMonitor()
    {
        Monitor = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
    }

    public void TrackFeature(string feature) => Monitor.TrackFeature(Scope, feature);

    public void TrackFeatureStart(string feature) => Monitor.TrackFeatureStart(Scope, feature);

    public void TrackFeatureStop(string feature) => Monitor.TrackFeatureStop(Scope, feature);

    public void TrackFeatureCancel(string feature)
    {
        Monitor.TrackFeatureCancel(Scope, feature);
    }

    public void TrackValue(string name, int value)
    {
        Monitor.TrackFeatureValue(Scope, name, value);
    }

    public void TrackValueBoolean(string name, bool value)
    {
        Monitor.TrackFeatureBoolean(Scope, name, value);
    }

    /// <summary>
    /// Whether analytics is enabled is checked once, at call time. If it is enabled, the returned
    /// object carries a start event and a matching stop event for the same scope and feature. If it
    /// is disabled, TryFinally.Nothing() is returned and neither event is sent.
    /// </summary>
    public IDisposable TrackTiming(string feature)
    {
        return Monitor.GetEnabled()
            ? new TryFinally(
                tryBlock: () => Monitor.TrackFeatureStart(Scope, feature),
                finallyBlock: () => Monitor.TrackFeatureStop(Scope, feature))
            : TryFinally.Nothing();
    }
}
