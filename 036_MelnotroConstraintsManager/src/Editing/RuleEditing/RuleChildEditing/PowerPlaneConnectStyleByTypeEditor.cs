/*
 * Copies an edit of one power plane connect style entry to the entry of the same Type in every
 * rule templated from the owning rule; there is no linked-rule step. Each copy is written with
 * updateRelatedObjects false, so it does not start a further round of propagation.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class PowerPlaneConnectStyleByTypeEditor : RuleChildEditor<PowerPlaneConnectStyleByTypeData>
{
    public PowerPlaneConnectStyleByTypeEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        var editingObject = EditingObject(obj);

        foreach (PowerPlaneConnectStyleData pureElement in editingObject.Rule.TemplatedRules.Cast<PowerPlaneConnectStyleData>().ToArray())
        {
            PowerPlaneConnectStyleByTypeData pureElementProperty = pureElement.PlaneConnectTypes.Single(x => x.Type == editingObject.Type);
            SetProperty(pureElementProperty as TObject, value, expression, null, updateRelatedObjects: false);
        }
    }
}
