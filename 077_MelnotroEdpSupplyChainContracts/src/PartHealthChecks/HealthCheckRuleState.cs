/*
 * User-set state of one rule, identified by RuleId: enabled flag, chosen predicate and level.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;

public class HealthCheckRuleState
{
    public string RuleId { get; set; }

    public bool Enabled { get; set; }

    public HealthCheckPredicateState Predicate { get; set; }

    public HealthCheckLevel Level { get; set; }
}
