/*
 * Predicate of a rule definition: its type, plus numeric and string definitions that each list
 * allowed operators.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckPredicateDefinition
    {
        public PredicateType PredicateType { get; set; }

        public NumericPredicateDefinition NumericPredicate { get; set; }

        public StringPredicateDefinition StringPredicate { get; set; }
    }
}
