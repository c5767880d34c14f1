/*
 * Forwards feature and value tracking under the "VariantManager" scope to the host analytics
 * monitor, and writes each event as a trace line on a dedicated statistics logger. The monitor,
 * logger and scope are static and set once by the static constructor, so all instances share them,
 * and GlobalVars.Client must already be available when the type is first used. Every method
 * returns without effect unless the monitor exists and reports itself enabled.
 */
using Melnotro.VariantManager.Contracts.Services;
using DXP;

namespace Melnotro.VariantManager.Services;

internal sealed class AnalyticsMonitor : IAnalyticsMonitor
{
    private static readonly RT_AnalyticsMonitorInterface.IAnalyticsMonitor? Monitor;
    private static readonly RT_LoggerInterfaces.ILogger? Logger;
    private static readonly string Scope;

    static AnalyticsMonitor()
    {
        Monitor = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
        Logger = GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("VariantManager.Statistics");
        Scope = "VariantManager";
    }


    public void TrackFeature(string feature)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor?.TrackFeature(Scope, feature);
        // For the feature "Export" this traces "VariantManager.Export"; the Start, Stop and Cancel
        // variants add their own suffix.
        Logger?.Trace($"{Scope}.{feature}");
    }

    public void TrackFeatureStart(string feature)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor?.TrackFeatureStart(Scope, feature);
        Logger?.Trace($"{Scope}.{feature}.Start");
    }

    public void TrackFeatureStop(string feature)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor?.TrackFeatureStop(Scope, feature);
        Logger?.Trace($"{Scope}.{feature}.Stop");
    }

    public void TrackFeatureCancel(string feature)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor?.TrackFeatureCancel(Scope, feature);
        Logger?.Trace($"{Scope}.{feature}.Cancel");
    }

    public void TrackValue(string name, int value)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor?.TrackFeatureValue(Scope, name, value);
        // TrackValue("Count", 3) traces "VariantManager.Count=3".
        Logger?.Trace($"{Scope}.{name}={value}");
    }

    public void TrackValueBoolean(string name, bool value)
    {
        if (Monitor?.GetEnabled() is not true)
            return;
        Monitor.TrackFeatureBoolean(Scope, name, value);
        Logger?.Trace($"{Scope}.{name}={value}");
    }
}
