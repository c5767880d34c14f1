/*
 * Limits for a string rule state: the allowed operators and, when FixedValue is set, the exact
 * value the state must hold.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Definitions
{
    public class StringPredicateDefinition
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FixedValue { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyCollection<StringOperator> Operators { get; set; }
    }
}
