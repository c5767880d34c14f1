using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Usage statistics sent to the host's analytics monitor. Nothing is sent while the host has no
    /// monitor or it is disabled. A feature tracked with onlyOnce is sent the first time only in a
    /// session (the preferences and project trackers report on every compile).
    /// </summary>
    public static class AnalyticsUtils
    {
        private static readonly HashSet<string> trackedOnce = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Sets the class up ahead of first use (its static state).
        /// </summary>
        public static void Init()
        {
        }

        private static IAnalyticsMonitor GetMonitor(string scope, string feature, bool onlyOnce)
        {
            var monitor = IoCProvider.ResolveOptional<IClient>()?.GetClientAPI()?.GetAnalyticsMonitor();
            if (monitor == null || !monitor.GetEnabled())
                return null;
            if (onlyOnce)
            {
                lock (trackedOnce)
                {
                    if (!trackedOnce.Add(scope + "." + feature))
                        return null;
                }
            }
            return monitor;
        }

        public static void TrackFeature(string scope, string feature) => GetMonitor(scope, feature, false)?.TrackFeature(scope, feature);

        public static void TrackBool(string scope, string feature, bool value, bool onlyOnce = false) =>
            GetMonitor(scope, feature, onlyOnce)?.TrackFeatureBoolean(scope, feature, value);

        public static void TrackValue(string scope, string feature, int value, bool onlyOnce = false) =>
            GetMonitor(scope, feature, onlyOnce)?.TrackFeatureValue(scope, feature, value);

        /// <summary>
        /// The value under the feature, and the value's text as a feature of its own ("feature.text").
        /// </summary>
        public static void TrackValueWithDescription(string scope, string feature, int value, string description)
        {
            var monitor = GetMonitor(scope, feature, false);
            monitor?.TrackFeatureValue(scope, feature, value);
            monitor?.TrackFeature(scope, feature + "." + description);
        }
    }
}
