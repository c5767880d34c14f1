using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Core.Diagnostics.Telemetry.Services
{
    /// <summary>
    /// The process's telemetry events: each one is written to the trace listeners as its name and
    /// its properties ("name key=value, key=value").
    /// </summary>
    public sealed class TelemetryEventService : ITelemetryEventService
    {
        public static TelemetryEventService Instance { get; } = new TelemetryEventService();

        private TelemetryEventService()
        {
        }

        public void AddEvent(string eventName, params KeyValuePair<string, object>[] properties)
        {
            AddEvent(eventName, (IEnumerable<KeyValuePair<string, object>>)properties);
        }

        public void AddEvent(string eventName, IEnumerable<KeyValuePair<string, object>> properties)
        {
            Trace.WriteLine($"{eventName} {string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"))}", "Telemetry");
        }
    }
}
