/*
 * String predicate definition: an optional fixed value and the allowed string operators.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks
{
    public class StringPredicateDefinition
    {
        public string FixedValue { get; set; }

        public IEnumerable<StringOperator> Operators { get; set; }
    }
}
