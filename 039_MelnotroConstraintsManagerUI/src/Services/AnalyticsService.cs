/*
 * Forwards feature-usage events to an injected analytics monitor and prefixes every scope with
 * "ConstraintManager.", so a scope "Grid" is reported as "ConstraintManager.Grid". Each tracking
 * method asks the monitor on every call whether it is enabled and does nothing when it is not, so
 * turning analytics off takes effect at once.
 */
using RT_AnalyticsMonitorInterface;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class AnalyticsService : IAnalyticsService
    {
        private readonly IAnalyticsMonitor analyticsMonitor;
        private const string PrefixAnalytics = "ConstraintManager";

        public AnalyticsService(IAnalyticsMonitor analyticsMonitor)
        {
            this.analyticsMonitor = analyticsMonitor;
        }

        /// <summary>
        /// Queries the monitor each time it is read; the value is not cached.
        /// </summary>
        public bool IsEnable => analyticsMonitor.GetEnabled();

        public void TrackFeature(string scope, string feature)
        {
            if (!analyticsMonitor.GetEnabled())
            {
                return;
            }

            analyticsMonitor.TrackFeature(PrefixAnalytics + "." + scope, feature);
        }

        public void TrackFeatureValue(string scope, string feature, int value)
        {
            if (!analyticsMonitor.GetEnabled())
            {
                return;
            }

            analyticsMonitor.TrackFeatureValue(PrefixAnalytics + "." + scope, feature, value);
        }

        public void TrackFeatureBoolean(string scope, string feature, bool value)
        {
            if (!analyticsMonitor.GetEnabled())
            {
                return;
            }

            analyticsMonitor.TrackFeatureBoolean(PrefixAnalytics + "." + scope, feature, value);
        }
    }
}
