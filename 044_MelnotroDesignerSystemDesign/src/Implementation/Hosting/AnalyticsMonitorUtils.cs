/*
 * Sends feature-usage tracking to the host client's analytics monitor, which is looked up lazily
 * and cached in a static field. Both tracking methods go through GetAnalyticsMonitor and do
 * nothing when it returns null.
 */
using RT_AnalyticsMonitorInterface;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

public static class AnalyticsMonitorUtils
{
    public const string Scope = "MBS";

    private static IAnalyticsMonitor analyticsMonitor;

    public static IAnalyticsMonitor GetAnalyticsMonitor()
    {
        // A failed lookup leaves the field null, so the client is asked again on the next call.
        if (null == analyticsMonitor)
        {
            analyticsMonitor = DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
        }

        // Enablement is checked again on every call, so a cached monitor that has been disabled
        // yields null and nothing is tracked.
        if (null == analyticsMonitor || !analyticsMonitor.GetEnabled())
        {
            return null;
        }

        return analyticsMonitor;
    }

    public static void TrackFeature(string scope, string feature)
    {
        var analyticsMonitor = GetAnalyticsMonitor();

        analyticsMonitor?.TrackFeature(scope, feature);
    }

    public static void TrackFeatureValue(string feature, int value)
    {
        var analyticsMonitor = GetAnalyticsMonitor();

        analyticsMonitor?.TrackFeatureValue(Scope, feature, value);
    }
}
