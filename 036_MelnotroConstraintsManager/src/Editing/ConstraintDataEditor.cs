/*
 * Edits the rule lists of constraints and keeps mirrored binary rules in step. A binary rule can
 * own a copy of itself, and that copy lives in the constraint of the scope group the rule measures
 * to. Rules are added and removed through the base AddOrRemoveItem, which is given the
 * constraint's add and remove calls and the Rules property name. Removing a binary rule first
 * unlinks its mirror. Unlinking removes the mirror from its constraint, or removes that whole
 * constraint when the mirror was its only rule. Linking first unlinks, then builds the mirror copy
 * and puts it in an existing or new constraint, all inside one DoInTransaction call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;
using IRuleData = Melnotro.ConstraintsManager.Abstractions.IRuleData;

namespace Melnotro.ConstraintsManager.Editing
{
    /// <summary>
    /// Works on IConstraintData through the shared EditingService; the document editor calls back
    /// into UnlinkMirroredRule when it removes a whole constraint.
    /// </summary>
    public class ConstraintDataEditor : Editor<IConstraintData>
    {
        public ConstraintDataEditor(IEditingService editingService) : base(editingService)
        {
        }

        /// <summary>
        /// Asks the editing service for an editor bound to one constraint, passing a factory the
        /// service can use to build a ConstraintDataIndependentEditor for it.
        /// </summary>
        public ConstraintDataIndependentEditor GetIndependentEditor(IConstraintData constraintData)
        {
            return EditingService.GetIndependentEditor(constraintData, obj => new ConstraintDataIndependentEditor(EditingService, obj));
        }
        
        /// <summary>
        /// Shared by AddRule, RemoveRule and the unlinking path; it changes only the Rules list and
        /// does nothing about mirrors.
        /// </summary>
        private void AddOrRemoveRule(IConstraintData constraint, IRuleData rule, AddOrRemoveOperation operation, OperationTag tag)
        {
            AddOrRemoveItem(constraint, rule, operation, 
                (c, r) => c.AddRule(r), 
                (c, r) => c.RemoveRule(r),
                nameof(IConstraintData.Rules),
                tag);                
        }
        
        public void AddRule(IConstraintData constraint, IRuleData rule, OperationTag tag = null)
        {
            AddOrRemoveRule(constraint, rule, AddOrRemoveOperation.Add, tag);
        }

        public void RemoveRule(IConstraintData constraint, IRuleData rule, OperationTag tag = null)
        {
            // Unlinking runs before removal in the same transaction, so the mirrored copy in
            // another constraint goes away together with its source rule.
            EditingService.DoInTransaction(() =>
            {
                if (rule.IsBinaryRule)
                {
                    UnlinkMirroredRule((BinaryRuleData)rule);
                }
                AddOrRemoveRule(constraint, rule, AddOrRemoveOperation.Remove, tag);
            });
        }

        public void UnlinkMirroredRule(BinaryRuleData rule)
        {
            // Returns at once when the rule has no linked rule, so callers may call it for any
            // binary rule.
            EditingService.DoInTransaction(() =>
            {
                var mirroredRule = rule.LinkedRule;
                if (mirroredRule == null)
                {
                    return;
                }
                // Clears the link on the source rule before its mirror is removed.
                SetProperty(rule, null, r => r.MirroredRule);

                // Constraints with a custom scope group are skipped; the first remaining
                // constraint whose Rules contains the mirror is the one edited.
                var constraint = EditingService.Document.Constraints
                    .Where(c => !c.ScopeGroup.IsCustom)
                    .FirstOrDefault(c => c.Rules.Contains(mirroredRule));
                
                if (constraint == null)
                {
                    return;
                }

                // With Rules {mirror} the count of other rules is 0 and the whole constraint is
                // dropped; with {mirror, other} it is 1 and only the mirror goes.
                // AddOrRemoveConstraint and AddOrRemoveRule are used instead of RemoveConstraint
                // and RemoveRule, which would start unlinking mirrors again.
                if (constraint.Rules.Count(r => r != mirroredRule) == 0)
                {
                    EditingService.ConstraintDocumentEditor.AddOrRemoveConstraint(EditingService.Document, constraint, AddOrRemoveOperation.Remove, null);    
                }
                else
                {
                    AddOrRemoveRule(constraint, mirroredRule, AddOrRemoveOperation.Remove, tag: null);
                }
            });
        }
        
        /// <summary>
        /// The base editor has no owning constraint to take a scope group from, so this overload
        /// throws; ConstraintDataIndependentEditor overrides it.
        /// </summary>
        public virtual void LinkMirroredRule(BinaryRuleData rule, IScopeData newMeasureToValue)
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// scopeGroup is the group of the constraint that owns rule; newMeasureToValue is the scope
        /// whose group will hold the mirror.
        /// </summary>
        public void LinkMirroredRule(BinaryRuleData rule, IScopeGroupData scopeGroup, IScopeData newMeasureToValue)
        {
            EditingService.DoInTransaction(() =>
            {
                // Relinking replaces any old mirror rather than adding a second one.
                UnlinkMirroredRule(rule);

                var measureToScopeGroup = GetScopeGroupByScopeData(newMeasureToValue, Document);
                // If no scope group matches the new target, the mirror has nowhere to live; the
                // old link stays removed.
                if (measureToScopeGroup == null)
                {
                    return;
                }
                
                var measureTo = GetScopeDataByScopeGroup(scopeGroup, Document);
                // If the owning group's scope is the new target itself, the mirror would sit in
                // the rule's own constraint, so nothing is created.
                if (Equals(measureTo, newMeasureToValue))
                {
                    return;
                }

                // The mirror starts as a copy of the rule; its MeasureTo then points back at the
                // owning constraint's scope, giving the reverse direction.
                var mirroredRuleData = (BinaryRuleData)rule.Copy();
                SetProperty(rule, mirroredRuleData, r => r.MirroredRule);
                
                mirroredRuleData.Name = rule.Name;
                mirroredRuleData.MeasureTo = measureTo;
                
                if (rule.Template != null)
                {
                    mirroredRuleData.Template = rule.Template;
                }

                mirroredRuleData.ResetStates();

                // Reuses the first non-custom constraint for the target group and adds the mirror
                // to it through AddRule.
                var constraint = Document.Constraints.Where(c => !c.ScopeGroup.IsCustom).FirstOrDefault(c => c.ScopeGroup.Equals(measureToScopeGroup));
                if (constraint != null)
                {
                    AddRule(constraint, mirroredRuleData);
                    return;
                }
                // A new constraint gets the mirror directly, before it is in the document, and is
                // then added to the document through the document editor.
                constraint = new ConstraintData(measureToScopeGroup, new List<IRuleData>());
                constraint.AddRule(mirroredRuleData);
                EditingService.ConstraintDocumentEditor.AddConstraint(Document, constraint);
            });
        }

        /// <summary>
        /// Maps a scope group to the available scope with the matching scope type and name; returns
        /// null when the group type gives no scope type or no name matches.
        /// </summary>
        private IScopeData GetScopeDataByScopeGroup(IScopeGroupData scopeGroup, IConstraintDocument document)
        {
            var scopeType = scopeGroup.GroupType.ToScopeType(scopeGroup.IsClass);
            if (scopeType == null)
            {
                return null;
            }
            
            return document.AvailableScopes[scopeType.Value].FirstOrDefault(s => s.Name == scopeGroup.Name);
        }
        
        /// <summary>
        /// Inverse of GetScopeDataByScopeGroup. ToScopeGroupType also reports whether the scope is
        /// a class, and the group must match type, name and that flag; returns null when none does.
        /// </summary>
        private IScopeGroupData GetScopeGroupByScopeData(IScopeData scope, IConstraintDocument document)
        {
            var groupType = scope.Type.ToScopeGroupType(out var isClass);
            var scopeGroup = document.AvailableScopeGroups
                .Where(sg => sg.GroupType == groupType)
                .FirstOrDefault(sg => sg.Name == scope.Name && sg.IsClass == isClass);
            return scopeGroup;
        }
    }
}
