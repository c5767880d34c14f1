/*
 * Stored state of a health check. Null Enabled and Rules are left out of the JSON; the merger
 * treats them as no change, and the validator treats null Rules as empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public class HealthCheckState
    {
        public string HealthCheckId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Enabled { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyList<HealthCheckRuleState> Rules { get; set; }
    }
}
