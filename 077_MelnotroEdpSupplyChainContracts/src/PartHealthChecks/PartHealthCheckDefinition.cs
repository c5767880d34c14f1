/*
 * Describes a part health check: its identity, its category and provider ids, and its
 * KnownHealthCheck kind. It also holds the check's rule definitions, the extra data parameters it
 * lists and its paid data usage mode.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class PartHealthCheckDefinition
    {
        public string HealthCheckId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string CategoryId { get; set; }

        public string ProviderId { get; set; }

        public KnownHealthCheck KnownHealthCheck { get; set; }

        public IEnumerable<HealthCheckRuleDefinition> Rules { get; set; }

        public IEnumerable<string> ExtraDataParameters { get; set; }

        public PartPaidDataUsageMode PartPaidDataUsageMode { get; set; }
    }
}
