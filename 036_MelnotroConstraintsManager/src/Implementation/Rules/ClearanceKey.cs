/*
 * Pairs two object clearance types in order; struct equality compares both fields, so (A, B) and
 * (B, A) are different keys.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public struct ClearanceKey
    {
        public ObjectClearanceType ClearanceType1 { get; }
        public ObjectClearanceType ClearanceType2 { get; }

        public ClearanceKey(ObjectClearanceType clearanceType1, ObjectClearanceType clearanceType2)
        {
            ClearanceType1 = clearanceType1;
            ClearanceType2 = clearanceType2;
        }

        public override string ToString()
        {
            // Formats as "first to second" using each type's display value.
            return $"{ClearanceType1.GetDisplayValue()} to {ClearanceType2.GetDisplayValue()}";
        }
    }
}
