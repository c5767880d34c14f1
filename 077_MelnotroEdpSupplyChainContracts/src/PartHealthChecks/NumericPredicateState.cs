/*
 * Chosen numeric operator and comparison value for a rule.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class NumericPredicateState
    {
        public double Value { get; set; }

        public NumericOperator Operator { get; set; }
    }
}
