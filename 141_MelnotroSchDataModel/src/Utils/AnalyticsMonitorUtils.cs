/*
 * Lazily resolves the client's analytics monitor and reports feature usage through it, but only
 * while the monitor says it is enabled.
 */
using Melnotro.Sch.Base.Utils;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class AnalyticsMonitorUtils
    {
        private static IAnalyticsMonitor analyticsMonitor;

        public static IAnalyticsMonitor GetAnalyticsMonitor()
        {
            // A null result is not cached, so resolution is tried again on each call until a
            // monitor is found; once found, it is kept in the static field.
            if (analyticsMonitor == null)
            {
                analyticsMonitor = IoCProvider.ResolveOptional<IClient>()?.GetClientAPI()?.GetAnalyticsMonitor();
            }
            IAnalyticsMonitor monitor = analyticsMonitor;
            if (monitor != null && monitor.GetEnabled())
            {
                return analyticsMonitor;
            }
            return null;
        }

        public static bool AnalyticsTrackFeature(string scope, string feature)
        {
            IAnalyticsMonitor monitor = AnalyticsMonitorUtils.GetAnalyticsMonitor();
            if (monitor == null || !monitor.GetEnabled())
            {
                return false;
            }
            // Returns true only when the feature was passed to an enabled monitor.
            monitor.TrackFeature(scope, feature);
            return true;
        }
    }
}
