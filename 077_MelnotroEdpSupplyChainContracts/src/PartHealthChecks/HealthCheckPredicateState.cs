/*
 * A rule predicate's configured state: its type, the chosen string or numeric operator and value,
 * and FallbackString.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class HealthCheckPredicateState
    {
        public string FallbackString { get; set; }

        public PredicateType PredicateType { get; set; }

        public StringPredicateState StringPredicate { get; set; }

        public NumericPredicateState NumericPredicate { get; set; }
    }
}
