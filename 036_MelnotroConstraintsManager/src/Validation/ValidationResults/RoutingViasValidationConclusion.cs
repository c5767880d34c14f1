/*
 * A validation conclusion that carries a RoutingViasObjectHasError value beside the common fields.
 * The common fields go unchanged to the ValidationConclusion base, and the extra value is set once
 * in the constructor.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class RoutingViasValidationConclusion : ValidationConclusion
    {
        public RoutingViasValidationConclusion(
            ConclusionKind kind,
            object obj,
            string description,
            ValidationKind validationKind,
            RoutingViasObjectHasError routingViasObjectHasError)
            : base(kind, obj, description, validationKind)
        {
            this.RoutingViasObjectHasError = routingViasObjectHasError;
        }

        public RoutingViasObjectHasError RoutingViasObjectHasError { get; }
    }
}
