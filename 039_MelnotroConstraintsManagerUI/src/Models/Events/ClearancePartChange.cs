/*
 * A RuleChange that also records an ObjectClearanceType. The property name and new value go to the
 * base class unchanged.
 */
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class ClearancePartChange : RuleChange
    {
        public ClearancePartChange(string propertyName, object newValue, ObjectClearanceType clearanceType)
            : base(propertyName, newValue)
        {
            ClearanceType = clearanceType;
        }

        public ObjectClearanceType ClearanceType { get; }
    }
}
