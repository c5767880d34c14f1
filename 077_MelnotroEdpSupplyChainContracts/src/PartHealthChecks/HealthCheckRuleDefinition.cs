/*
 * Definition of one rule within a health check: its id, description, predicate definition and
 * fixed level.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckRuleDefinition
    {
        public string RuleId { get; set; }

        public string Description { get; set; }

        public HealthCheckPredicateDefinition Predicate { get; set; }

        public HealthCheckLevel FixedLevel { get; set; }
    }
}
