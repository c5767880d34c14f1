/*
 * Serialized metadata for one clearance matrix entry: first scope, optional second scope and layer
 * key.
 */
using TeldeZa.Contracts.Comparison.Rules;

namespace TeldeZa.Contracts.Serialization
{
    public class ClearanceMatrixRuleItemMetadata
    {
        public ClearanceMatrixRuleScope Scope1 { get; set; }

        /// <summary>
        /// Null when no second scope is set.
        /// </summary>
        public ClearanceMatrixRuleScope? Scope2 { get; set; }

        public ClearanceLayerKey LayerKey { get; set; }
    }
}
