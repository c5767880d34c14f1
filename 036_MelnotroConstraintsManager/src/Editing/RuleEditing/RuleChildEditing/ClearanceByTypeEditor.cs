/*
 * Propagates an edit of one clearance-by-object-type entry to the matching entries of every rule
 * templated from the edited rule, and for binary rules also to the linked clearance rule.
 * RuleChildEditor.SetProperty runs the edit inside an editing-service transaction and calls
 * UpdateRelatedObjects only when the value actually changed. Each copy here is written with
 * updateRelatedObjects false, so a copy never starts another round of propagation.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class ClearanceByTypeEditor : RuleChildEditor<ClearanceByTypeData>
{
    public ClearanceByTypeEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    /// <summary>
    /// Returns null when the owning rule is not a BinaryRuleData or has no linked rule, which turns
    /// the linked-rule step below into a no-op.
    /// </summary>
    private BinaryRuleData GetLinkedRule(ClearanceByTypeData editingObject) => (editingObject.Rule as BinaryRuleData)?.LinkedRule;

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        ClearanceByTypeData editingObject = EditingObject(obj);

        // Only clearance and board outline clearance rules have their templated copies updated;
        // any other rule type goes straight to the linked-rule step.
        switch (editingObject.Rule.RuleType)
        {
            case RuleType.Clearance:
                foreach (ClearanceData pureRule in editingObject.Rule.TemplatedRules.Cast<ClearanceData>().ToArray())
                {
                    // Entries are paired by Key; Single throws unless exactly one entry matches.
                    ClearanceByTypeData pureRuleProperty = pureRule.ClearanceByObjectTypeMatrix.Values.Single(x => x.Key.Equals(editingObject.Key));
                    SetProperty(pureRuleProperty as TObject, value, expression, null, updateRelatedObjects: false);
                }
                break;
            case RuleType.BoardOutlineClearance:
                foreach (BoardOutlineClearanceData pureRule in editingObject.Rule.TemplatedRules.Cast<BoardOutlineClearanceData>().ToArray())
                {
                    ClearanceByTypeData pureRuleProperty = pureRule.ClearanceByObjectTypeMatrix.Values.Single(x => x.Key.Equals(editingObject.Key));
                    SetProperty(pureRuleProperty as TObject, value, expression, null, updateRelatedObjects: false);
                }
                break;
        }

        BinaryRuleData linkedRule = GetLinkedRule(editingObject);
        if (linkedRule is not null)
        {
            // A linked rule that is not a ClearanceData is left unchanged.
            if (linkedRule is ClearanceData linkedClearanceRule)
            {
                ClearanceByTypeData linkedRuleProperty = linkedClearanceRule.ClearanceByObjectTypeMatrix.Values.Single(x => x.Key.Equals(editingObject.Key));
                SetProperty(linkedRuleProperty as TObject, value, expression, null, updateRelatedObjects: false);
            }
        }
    }
}
