/*
 * Copies an edit of one per-layer diff-pair routing entry to the entry with the same layer stack
 * and layer id in every rule templated from the owning rule. Each copy is written without further
 * propagation, so the change spreads one level only.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class DiffPairsRoutingByLayerEditor : RuleChildEditor<DiffPairsRoutingByLayerData>
{
    public DiffPairsRoutingByLayerEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        var editingObject = EditingObject(obj);
        // When there is no owning data, there is nothing to propagate.
        if (editingObject == null) return;

        foreach (var rule in editingObject.Rule.TemplatedRules.Cast<DiffPairsRoutingData>().ToArray())
        {
            var pureElement = rule.GetDiffPairsRoutingByLayerMapByLayerStack(editingObject.LayerStackData).Values.Single(x => x.LayerId == editingObject.LayerId);
            SetProperty(pureElement as TObject, value, expression, null, updateRelatedObjects: false);
        }
    }
}
