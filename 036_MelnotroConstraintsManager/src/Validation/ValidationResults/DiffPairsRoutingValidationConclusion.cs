/*
 * A validation conclusion that carries a DiffPairsRoutingValidationResult beside the common
 * fields. The kind, object, description and validation kind go unchanged to the
 * ValidationConclusion base, and the routing result is set only in the constructor.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Implementation.Models;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class DiffPairsRoutingValidationConclusion : ValidationConclusion
    {
        public DiffPairsRoutingValidationConclusion(
            ConclusionKind kind, 
            object obj, 
            string description,
            ValidationKind validationKind, 
            DiffPairsRoutingValidationResult diffPairsRoutingValidationResult)
            : base(kind, obj, description, validationKind)
        {
            DiffPairsRoutingValidationResult = diffPairsRoutingValidationResult;
        }

        public DiffPairsRoutingValidationResult DiffPairsRoutingValidationResult { get; }
    }
}
