/*
 * Binds ConstraintDataEditor to one constraint, so callers can add, remove and link rules without
 * passing the constraint each time; instances come from ConstraintDataEditor.GetIndependentEditor.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using IRuleData = Melnotro.ConstraintsManager.Abstractions.IRuleData;

namespace Melnotro.ConstraintsManager.Editing
{
    public class ConstraintDataIndependentEditor : ConstraintDataEditor, IConstraintEditor
    {
        /// <summary>
        /// The constraint that every call acts on; set once in the constructor.
        /// </summary>
        private readonly IConstraintData constraint;
        
        public ConstraintDataIndependentEditor(IEditingService editingService, IConstraintData constraint) : base(editingService)
        {
            this.constraint = constraint;
        }

        public void AddRule(IRuleData rule, OperationTag tag = null)
        {
            AddRule(constraint, rule, tag);    
        }

        public void RemoveRule(IRuleData rule, OperationTag tag = null)
        {
            RemoveRule(constraint, rule, tag);    
        }

        /// <summary>
        /// Supplies the bound constraint's scope group, which the base overload has no way to know,
        /// so linking works here instead of throwing.
        /// </summary>
        public override void LinkMirroredRule(BinaryRuleData rule, IScopeData newMeasureToValue)
        {
            LinkMirroredRule(rule, constraint.ScopeGroup, newMeasureToValue);
        }
    }
}
