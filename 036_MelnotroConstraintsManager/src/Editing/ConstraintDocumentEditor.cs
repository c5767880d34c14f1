/*
 * Edits the top-level collections of a constraint document: constraints, constraint sets, custom
 * scopes, available scopes and available scope groups. Each pair of Add and Remove methods leads
 * into an AddOrRemove method that gives the base AddOrRemoveItem the document's add and remove
 * calls plus the name of the changed property. Only RemoveConstraint does more: inside one
 * DoInTransaction call it unlinks every mirrored binary rule the constraint holds, then removes
 * the constraint.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.ConstraintsManager.Editing
{
    public class ConstraintDocumentEditor : Editor<IConstraintDocument>
    {
        public ConstraintDocumentEditor(EditingService editingService) : base(editingService)
        {
        }

        /// <summary>
        /// Public so that ConstraintDataEditor.UnlinkMirroredRule can drop an emptied constraint
        /// without the mirror unlinking done in RemoveConstraint.
        /// </summary>
        public void AddOrRemoveConstraint(IConstraintDocument document, IConstraintData constraint, AddOrRemoveOperation operation, OperationTag tag)
        {
            AddOrRemoveItem(document, constraint, operation, 
                (d, c) => d.AddConstraint(c), 
                (d, c) => d.RemoveConstraint(c),
                nameof(IConstraintDocument.Constraints),
                tag);                
        }
        
        /// <summary>
        /// Adds the constraint as given; the mirror links of its rules are left untouched.
        /// </summary>
        public void AddConstraint(IConstraintDocument document, IConstraintData constraint, OperationTag tag = null)
        {
            AddOrRemoveConstraint(document, constraint, AddOrRemoveOperation.Add, tag);
        }

        /// <summary>
        /// Removal for general use: mirrors held in other constraints are cleaned up before the
        /// constraint itself goes.
        /// </summary>
        public void RemoveConstraint(IConstraintDocument document, IConstraintData constraint, OperationTag tag = null)
        {
            EditingService.DoInTransaction(() =>
            {
                // ToArray takes a snapshot, because unlinking can remove rules and constraints,
                // and the loop must not enumerate a collection that changes under it.
                foreach (var rule in constraint.Rules.ToArray())
                {
                    if (rule.IsBinaryRule)
                    {
                        // Each unlink may also remove the mirror's constraint from the document
                        // when the mirror was its only rule.
                        EditingService.ConstraintDataEditor.UnlinkMirroredRule((BinaryRuleData)rule);
                    }
                }
                AddOrRemoveConstraint(document, constraint, AddOrRemoveOperation.Remove, tag);
            });
        }
        
        /// <summary>
        /// Unlike the other helpers, constraint sets pass no OperationTag.
        /// </summary>
        private void AddOrRemoveConstraintSet(IConstraintDocument document, IConstraintSetData constraintSet, AddOrRemoveOperation operation)
        {
            AddOrRemoveItem(document, constraintSet, operation, 
                (d, cs) => d.AddConstraintSet(cs), 
                (d, cs) => d.RemoveConstraintSet(cs),
                nameof(IConstraintDocument.ConstraintSets));                
        }
        
        public void AddConstraintSet(IConstraintDocument document, IConstraintSetData constraintSet)
        {
            AddOrRemoveConstraintSet(document, constraintSet, AddOrRemoveOperation.Add);
        }

        public void RemoveConstraintSet(IConstraintDocument document, IConstraintSetData constraintSet)
        {
            AddOrRemoveConstraintSet(document, constraintSet, AddOrRemoveOperation.Remove);
        }
        
        /// <summary>
        /// Custom scopes are expression scopes, kept in CustomScopes apart from the basic available
        /// scopes.
        /// </summary>
        private void AddOrRemoveCustomScope(IConstraintDocument document, IExpressionScopeData scope, AddOrRemoveOperation operation, OperationTag tag)
        {
            AddOrRemoveItem(document, scope, operation, 
                (d, s) => d.AddCustomScope(s), 
                (d, s) => d.RemoveCustomScope(s),
                nameof(IConstraintDocument.CustomScopes),
                tag);                
        }
        
        public void AddCustomScope(IConstraintDocument document, IExpressionScopeData scope, OperationTag tag = null)
        {
            AddOrRemoveCustomScope(document, scope, AddOrRemoveOperation.Add, tag);
        }

        public void RemoveCustomScope(IConstraintDocument document, IExpressionScopeData scope, OperationTag tag = null)
        {
            AddOrRemoveCustomScope(document, scope, AddOrRemoveOperation.Remove, tag);
        }
        
        /// <summary>
        /// Basic scopes go into AvailableScopes, which ConstraintDataEditor searches by scope type
        /// and name when it links mirrors.
        /// </summary>
        private void AddOrRemoveBasicScope(IConstraintDocument document, IScopeData scope, AddOrRemoveOperation operation, OperationTag tag)
        {
            AddOrRemoveItem(document, scope, operation, 
                (d, s) => d.AddAvailableScope(s), 
                (d, s) => d.RemoveAvailableScope(s),
                nameof(IConstraintDocument.AvailableScopes),
                tag);                
        }
        
        public void AddBasicScope(IConstraintDocument document, IScopeData scope, OperationTag tag = null)
        {
            AddOrRemoveBasicScope(document, scope, AddOrRemoveOperation.Add, tag);
        }

        public void RemoveBasicScope(IConstraintDocument document, IScopeData scope, OperationTag tag = null)
        {
            AddOrRemoveBasicScope(document, scope, AddOrRemoveOperation.Remove, tag);
        }
        
        /// <summary>
        /// Scope groups go into AvailableScopeGroups, the list that ConstraintDataEditor matches by
        /// group type, name and class flag when it links mirrors.
        /// </summary>
        private void AddOrRemoveScopeGroup(IConstraintDocument document, IScopeGroupData scope, AddOrRemoveOperation operation, OperationTag tag)
        {
            AddOrRemoveItem(document, scope, operation, 
                (d, s) => d.AddAvailableScopeGroup(s), 
                (d, s) => d.RemoveAvailableScopeGroup(s),
                nameof(IConstraintDocument.AvailableScopeGroups),
                tag);                
        }
        
        public void AddScopeGroup(IConstraintDocument document, IScopeGroupData scope, OperationTag tag = null)
        {
            AddOrRemoveScopeGroup(document, scope, AddOrRemoveOperation.Add, tag);
        }

        public void RemoveScopeGroup(IConstraintDocument document, IScopeGroupData scope, OperationTag tag = null)
        {
            AddOrRemoveScopeGroup(document, scope, AddOrRemoveOperation.Remove, tag);
        }
    }
}
