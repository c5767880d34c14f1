/*
 * A validation conclusion that also records the scope it concerns. The kind, object, description
 * and validation kind go unchanged to the ValidationConclusion base, and the scope is stored and
 * exposed read-only.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class DeadScopeConclusion : ValidationConclusion
    {
        public DeadScopeConclusion(
            ConclusionKind kind, 
            object obj, 
            string description,
            ValidationKind validationKind,
            BaseScopeData scope)
            : base(kind, obj, description, validationKind)
        {
            Scope = scope;
        }

        public BaseScopeData Scope { get; }
    }
}
