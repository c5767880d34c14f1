/*
 * Counts telemetry occurrences per metric and counter name.
 */
namespace Melnotro.Core.Diagnostics.Telemetry.Services
{
    public interface ITelemetryMetricService
    {
        void IncrementCounter(string metricName, string counterName);
    }
}
