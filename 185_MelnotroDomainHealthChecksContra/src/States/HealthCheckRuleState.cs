/*
 * Per-rule overrides. A null Enabled, Level or predicate block means "not set", and the merger
 * then keeps the earlier value.
 */
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public class HealthCheckRuleState
    {
        public string RuleId { get; set; }
        public bool? Enabled { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HealthCheckPredicateState Predicate { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HealthCheckLevel? Level { get; set; }
    }
}
