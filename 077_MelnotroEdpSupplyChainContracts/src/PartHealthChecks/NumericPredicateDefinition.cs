/*
 * Numeric predicate definition: an optional fixed value and the allowed numeric operators.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class NumericPredicateDefinition
    {
        public double? FixedValue { get; set; }

        public IEnumerable<NumericOperator> Operators { get; set; }
    }
}
