/*
 * A conclusion about two objects at once. The first object goes to the base as Object, and the
 * second is kept in Object2; both are fixed at construction.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class MirroredConclusion : ValidationConclusion, IMirroredConclusion
    {
        public MirroredConclusion(
            ConclusionKind kind,
            object object1,
            object object2,
            string description,
            ValidationKind validationKind
            )
            : base(kind, object1, description, validationKind)
        {
            Object2 = object2;
        }

        public object Object2 { get; }
    }
}
