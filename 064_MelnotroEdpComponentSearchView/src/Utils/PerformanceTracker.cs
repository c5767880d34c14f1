/*
 * Reports timing values for one fixed scope and feature name to the client's analytics monitor.
 * The monitor is looked up lazily on first use and then cached. If the client or its API is
 * absent, tracking calls do nothing. Dispose only drops the cached reference, so a later Track
 * call looks the monitor up again.
 */
namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    using Controls.Wpf;
    using RT_AnalyticsMonitorInterface;
    using System;

    public class PerformanceTracker : IPerformanceTracker, IDisposable
    {
        private readonly string featureScope;
        private readonly string featureName;
        private IAnalyticsMonitor analyticsMonitor;

        private IAnalyticsMonitor AnalyticsMonitor
        {
            get
            {
                if (analyticsMonitor == null)
                {
                    analyticsMonitor = DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
                }
                return analyticsMonitor;
            }
        }

        public PerformanceTracker(string featureScope, string featureName)
        {
            this.featureScope = featureScope;
            this.featureName = featureName;
        }

        public void Track(TimeSpan span)
        {
            // The cast truncates fractional milliseconds, so a span of 1.9 ms is sent as 1.
            AnalyticsMonitor?.TrackFeatureValue(featureScope, featureName, (int)span.TotalMilliseconds);
        }

        public void Track(int milliseconds)
        {
            AnalyticsMonitor?.TrackFeatureValue(featureScope, featureName, milliseconds);
        }

        public void Dispose()
        {
            analyticsMonitor = null;
        }
    }
}
