/*
 * Edits to a vias template entry apply only to the edited object, because UpdateRelatedObjects
 * does nothing and no templated or linked rules change.
 */
using System;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing.RuleChildEditing;

public class RoutingViasTemplateEditor : RuleChildEditor<RoutingViasTemplateData>
{
    public RoutingViasTemplateEditor(Abstractions.IEditingService editingService) : base(editingService)
    {
    }

    protected override void UpdateRelatedObjects<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
    }
}
