/*
 * Chosen string operator and comparison value for a rule.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class StringPredicateState
    {
        public string Value { get; set; }

        public StringOperator Operator { get; set; }
    }
}
