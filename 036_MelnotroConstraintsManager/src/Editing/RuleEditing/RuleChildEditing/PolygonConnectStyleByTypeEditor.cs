/*
 * Propagates an edit of one polygon connect style entry, matched by Type, to the corresponding
 * entry in every templated rule and in the linked rule. Each copy is written with propagation
 * turned off, so the updates do not cascade.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class PolygonConnectStyleByTypeEditor : RuleChildEditor<PolygonConnectStyleByTypeData>
{
    public PolygonConnectStyleByTypeEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    private PolygonConnectStyleData GetLinkedRule(PolygonConnectStyleByTypeData editingObject)
    {
        // These are direct casts, so the owning rule must be a PolygonConnectStyleData or an
        // InvalidCastException is thrown. A null LinkedRule passes through as null and skips the
        // linked step.
        return (PolygonConnectStyleData)((PolygonConnectStyleData)editingObject.Rule).LinkedRule;
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        var editingObject = EditingObject(obj);

        foreach (PolygonConnectStyleData pureElement in editingObject.Rule.TemplatedRules.Cast<PolygonConnectStyleData>().ToArray())
        {
            // Single throws unless exactly one entry in the copy has the same Type.
            PolygonConnectStyleByTypeData pureElementProperty = pureElement.PolygonConnectStyle.Single(x => x.Type == editingObject.Type);
            SetProperty(pureElementProperty as TObject, value, expression, null, updateRelatedObjects: false);
        }

        var linkedRule = GetLinkedRule(editingObject);
        if (linkedRule is not null)
        {
            var linkedRuleProperty = linkedRule.PolygonConnectStyle.Single(x => x.Type == editingObject.Type);
            SetProperty(linkedRuleProperty as TObject, value, expression, null, updateRelatedObjects: false);
        }
    }
}
