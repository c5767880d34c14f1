/*
 * Rule contract with an advanced-mode flag, a parent update call, and a setter for one length
 * applied to a source and destination clearance type.
 */
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public interface IComplexRule
    {
        void UpdateParent();

        bool IsAdvancedMode { get; }

        void SetGroupedValues(LengthValue value, ObjectClearanceType sourceType, ObjectClearanceType destType);
    }
}
