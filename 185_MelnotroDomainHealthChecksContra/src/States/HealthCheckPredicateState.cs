/*
 * Predicate of a rule state. PredicateType selects which block is used, and FallbackString holds
 * text that FillFallbackStrings derives from that block.
 */
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public class HealthCheckPredicateState
    {
        public string FallbackString { get; set; }
        public PredicateType PredicateType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StringPredicateState StringPredicate { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NumericPredicateState NumericPredicate { get; set; }
    }
}
