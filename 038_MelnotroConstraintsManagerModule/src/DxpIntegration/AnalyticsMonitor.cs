/*
 * Forwards feature usage, start, stop and cancel events and named integer or boolean values to the
 * host client's analytics monitor, always under the fixed scope "PCB.ConstraintsManager".
 */
using RT_AnalyticsMonitorInterface;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

internal sealed class AnalyticsMonitor
{
    private static readonly IAnalyticsMonitor Monitor;
    private static readonly string            Scope;

    /// <summary>
    /// The monitor is fetched once, on first use of any member; if that lookup throws, the type
    /// initializer fails and every later call throws TypeInitializationException.
    /// </summary>
    static AnalyticsMonitor()
    {
        Monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
        Scope = "PCB.ConstraintsManager";
    }

    public static void TrackFeature(string feature)
    {
        Monitor.TrackFeature(Scope, feature);
    }

    public static void TrackFeatureStart(string feature)
    {
        Monitor.TrackFeatureStart(Scope, feature);
    }

    public static void TrackFeatureStop(string feature)
    {
        Monitor.TrackFeatureStop(Scope, feature);
    }

    public static void TrackFeatureCancel(string feature)
    {
        Monitor.TrackFeatureCancel(Scope, feature);
    }

    public static void TrackValue(string name, int value)
    {
        Monitor.TrackFeatureValue(Scope, name, value);
    }

    public static void TrackValueBoolean(string name, bool value)
    {
        Monitor.TrackFeatureBoolean(Scope, name, value);
    }
}
