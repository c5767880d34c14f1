/*
 * Limits for a numeric rule state: the allowed operators and, when FixedValue is set, the only
 * value the state may hold.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Definitions
{
    public class NumericPredicateDefinition
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? FixedValue { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyCollection<NumericOperator> Operators { get; set; }
    }
}
