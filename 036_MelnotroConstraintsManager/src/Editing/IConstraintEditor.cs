/*
 * Declares constraint editing: adding and removing rules, each with an optional operation tag, and
 * unlinking a mirrored binary rule or linking it with a new scope.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing
{
    public interface IConstraintEditor
    {
        void AddRule(IRuleData rule, OperationTag tag = null);
        void RemoveRule(IRuleData rule, OperationTag tag = null);
        void UnlinkMirroredRule(BinaryRuleData rule);
        /// <summary>
        /// newMeasureToValue is the scope the binary rule is linked with.
        /// </summary>
        void LinkMirroredRule(BinaryRuleData rule, IScopeData newMeasureToValue);
    }
}
