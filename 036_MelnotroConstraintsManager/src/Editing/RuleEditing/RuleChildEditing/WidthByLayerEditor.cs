/*
 * Copies an edit of one per-layer width entry to the entry with the same layer stack and layer id
 * in every rule templated from the owning WidthData rule. Copies are written with propagation off,
 * so the change spreads one level only.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class WidthByLayerEditor : RuleChildEditor<WidthByLayerData>
{
    public WidthByLayerEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        WidthByLayerData editingObject = EditingObject(obj);

        foreach (WidthData pureElement in editingObject.Rule.TemplatedRules.Cast<WidthData>().ToArray())
        {
            // The layer stack selects which per-layer map to search in each templated rule, and
            // Single throws unless exactly one entry has the layer id.
            WidthByLayerData pureElementProperty = pureElement.GetWidthByLayerMapByLayerStack(editingObject.LayerStackData).Values.Single(x => x.LayerId == editingObject.LayerId);
            SetProperty(pureElementProperty as TObject, value, expression, null, updateRelatedObjects: false);
        }
    }
}
