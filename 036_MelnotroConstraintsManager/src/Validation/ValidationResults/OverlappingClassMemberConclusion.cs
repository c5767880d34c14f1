/*
 * A two-object conclusion that also records two scopes. Both objects go to MirroredConclusion,
 * while Scope1 and Scope2 are stored in the order given. All values are set only in the
 * constructor.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{

    public class OverlappingClassMemberConclusion : MirroredConclusion
    {
        public OverlappingClassMemberConclusion(
            ConclusionKind kind,
            object object1,
            object object2, 
            BaseScopeData scope1,
            BaseScopeData scope2,
            string description,
            ValidationKind validationKind)
            : base(kind, object1, object2, description, validationKind)
        {
            Scope1 = scope1;
            Scope2 = scope2;
        }
        
        public BaseScopeData Scope1 { get; }
        public BaseScopeData Scope2 { get; }
    }
}
