using System.Collections.Concurrent;
using System.Diagnostics;

namespace Melnotro.Core.Diagnostics.Telemetry.Services
{
    /// <summary>
    /// The process's telemetry counters, counted per metric and counter name; each increment is
    /// written to the trace listeners with the new count.
    /// </summary>
    public sealed class TelemetryMetricService : ITelemetryMetricService
    {
        public static TelemetryMetricService Instance { get; } = new TelemetryMetricService();

        private readonly ConcurrentDictionary<string, long> counters = new ConcurrentDictionary<string, long>();

        private TelemetryMetricService()
        {
        }

        public void IncrementCounter(string metricName, string counterName)
        {
            string key = $"{metricName}/{counterName}";
            long count = counters.AddOrUpdate(key, 1, (_, value) => value + 1);
            Trace.WriteLine($"{key} {count}", "Telemetry");
        }
    }
}
