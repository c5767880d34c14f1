/*
 * Static definition of a health check. It holds its id, optional metadata and provider and
 * known-check fields, which are left out of the JSON when null, and the list of rules that a state
 * is validated against. HealthCheckStateValidator turns Rules into a dictionary keyed by RuleId,
 * so rule ids must be unique there.
 */
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Definitions
{
    public class HealthCheckDefinition
    {
        public string HealthCheckId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CategoryId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProviderId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public KnownHealthCheck? KnownHealthCheck { get; set; }

        /// <summary>
        /// Written even when null, because it has no NullValueHandling attribute.
        /// </summary>
        public IReadOnlyList<HealthCheckRuleDefinition> Rules { get; set; }
    }
}
