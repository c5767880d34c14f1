/*
 * Definition of one rule: identifiers, texts, a predicate definition and an optional forced level.
 */
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Definitions
{
    public class HealthCheckRuleDefinition
    {
        public string RuleId { get; set; }
        public string Description { get; set; }
        public string Message { get; set; }
        public string Tag { get; set; }
        public HealthCheckPredicateDefinition Predicate { get; set; }
        
        /// <summary>
        /// When set, HealthCheckStateValidator reports an error unless the rule state's Level
        /// equals it, including when that Level is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public HealthCheckLevel? FixedLevel { get; set; }
    }
}
