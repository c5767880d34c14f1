/*
 * Wraps binary-rule property changes in a transaction so the linked rule stays in step. Changing
 * MeasureTo links or unlinks the mirrored rule and records a scope-change command; any other
 * successful change is repeated on the rule's LinkedRule.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Messaging;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using System;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing;

public class BinaryRuleEditor<T> : RuleEditor<T> where T : BinaryRuleData
{
    private PropertyAccessor<BinaryRuleData, IScopeData>? measureToAccessor;

    public BinaryRuleEditor(IEditingService editingService) : base(editingService)
    {
    }

    /// <summary>
    /// Built once on first use and cached in the field.
    /// </summary>
    private PropertyAccessor<BinaryRuleData, IScopeData> MeasureToAccessor 
        => measureToAccessor ??= PropertyAccessorProvider.GetAccessor((BinaryRuleData r) => r.MeasureTo);

    #region Property changes processing

    private void OnMeasureToChanged(T rule, IScopeData? newValue)
    {
        CheckConstraintEditor();
        // A null scope unlinks the mirrored rule; any other value links the rule to that scope.
        if (newValue == null)
            ConstraintEditor.UnlinkMirroredRule(rule);
        else
            ConstraintEditor.LinkMirroredRule(rule, newValue);
        CommandContext.Execute(new BinaryScopeChangeCommand(this, rule));
    }

    #endregion

    #region Changing

    public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag? tag = null)
    {
        return EditingService.DoInTransaction(() =>
        {
            bool result = base.SetProperty(obj, value, expression, tag);
            if (result)
            {
                T? rule = obj as T;
                // Properties are matched by name; a MeasureTo change returns here, so it is never
                // copied to the linked rule.
                if (PropertyAccessorProvider.GetAccessor(expression).PropertyName == MeasureToAccessor.PropertyName)
                {
                    OnMeasureToChanged(rule!, (IScopeData?) value);
                    return result;
                }
                if (rule!.LinkedRule != null)
                    base.SetProperty((object) rule.LinkedRule as TObject, value, expression, null);
            }

            return result;
        });
    }

    #endregion
}
