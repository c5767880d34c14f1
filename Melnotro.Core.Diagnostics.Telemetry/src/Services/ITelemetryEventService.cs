/*
 * Records named telemetry events with key/value properties, given either as a params array or as
 * any sequence.
 */
using System.Collections.Generic;

namespace Melnotro.Core.Diagnostics.Telemetry.Services
{
    public interface ITelemetryEventService
    {
        void AddEvent(string eventName, params KeyValuePair<string, object>[] properties);

        void AddEvent(string eventName, IEnumerable<KeyValuePair<string, object>> properties);
    }
}
