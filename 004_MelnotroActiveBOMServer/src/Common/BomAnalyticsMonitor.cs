using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Core.Diagnostics.Telemetry.Services;

namespace Melnotro.ActiveBOM.Server
{
    /// <summary>
    /// Records the BOM document's use in the process's telemetry: a feature used, a value of the
    /// document, and how long a feature ran (from its start to its stop).
    /// </summary>
    public static class BomAnalyticsMonitor
    {
        private static readonly Dictionary<string, Stopwatch> running = new Dictionary<string, Stopwatch>();

        public static void TrackFeature(string feature) =>
            TelemetryEventService.Instance.AddEvent(feature);

        public static void TrackValue(string name, object value) =>
            TelemetryEventService.Instance.AddEvent("BOM.Value", new KeyValuePair<string, object>(name, value));

        public static void TrackFeatureStart(string feature)
        {
            lock (running)
                running[feature] = Stopwatch.StartNew();
        }

        /// <summary>
        /// Records the feature with the time since its start; a feature never started is recorded
        /// without one.
        /// </summary>
        public static void TrackFeatureStop(string feature)
        {
            Stopwatch watch;
            lock (running)
            {
                if (running.TryGetValue(feature, out watch))
                    running.Remove(feature);
            }
            if (watch == null)
            {
                TrackFeature(feature);
                return;
            }
            TelemetryEventService.Instance.AddEvent(feature,
                new KeyValuePair<string, object>("DurationMs", watch.ElapsedMilliseconds));
        }
    }
}
