/*
 * Predicate definition: PredicateType decides whether the validator checks the numeric or the
 * string constraint block, and a null block is left out of the JSON.
 */
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Definitions
{
    public class HealthCheckPredicateDefinition
    {
        public PredicateType PredicateType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NumericPredicateDefinition NumericPredicate { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StringPredicateDefinition StringPredicate { get; set; }
    }
}
