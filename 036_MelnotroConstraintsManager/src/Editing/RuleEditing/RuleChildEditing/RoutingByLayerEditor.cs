/*
 * Copies an edit of one routing layer entry to the entry with the same Identity in every rule
 * templated from the owning rule. Each copy is written without further propagation.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class RoutingByLayerEditor : RuleChildEditor<RoutingByLayerData>
{
    public RoutingByLayerEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        var editingObject = EditingObject(obj);

        foreach (RoutingLayersData pureElement in editingObject.Rule.TemplatedRules.Cast<RoutingLayersData>().ToArray())
        {
            // Entries are matched by Identity; Single throws if a templated rule lacks that entry
            // or holds it twice.
            RoutingByLayerData pureElementProperty = pureElement.RoutingLayers.Single(x => x.Identity == editingObject.Identity);
            SetProperty(pureElementProperty as TObject, value, expression, null, updateRelatedObjects: false);
        }
    }
}
