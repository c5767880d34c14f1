/*
 * Extends the property editor with rule operations: adding a rule to its constraint or removing
 * it, and adding or removing scope parts of a rule.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing
{
    public interface IRuleEditor : IEditor
    {
        void AddRuleToConstraint(IRuleData rule, OperationTag tag = null);
        void RemoveRuleFromConstraint(IRuleData rule, OperationTag tag = null);
        void AddScopePart(IRuleData rule, IScopeData scope);
        void RemoveScopePart(IRuleData rule, IScopeData scope);

        /// <summary>
        /// Settable, so the constraint editor can be assigned from outside.
        /// </summary>
        IConstraintEditor ConstraintEditor { get; set; }
    }
}
