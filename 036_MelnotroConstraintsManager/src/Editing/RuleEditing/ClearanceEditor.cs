/*
 * Gives the clearance Minimum property its own setting and equality rules, and leaves every other
 * property to BinaryRuleEditor. Minimum counts as unchanged only when the rule's Minimum and every
 * entry in its per-object-type matrix already equal the value. Otherwise, inside a transaction, a
 * ClearanceMinimumSetCommand is executed, templated rules are updated and the linked rule gets the
 * same command.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing.Commands;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing;

public class ClearanceEditor : BinaryRuleEditor<ClearanceData>
{
    private PropertyAccessor<ClearanceData, LengthValue>? clearanceMinimumPropertyAccessor;

    public ClearanceEditor(IEditingService editingService) : base(editingService)
    {
    }

    private PropertyAccessor<ClearanceData, LengthValue> ClearanceMinimumPropertyAccessor
        => clearanceMinimumPropertyAccessor ??= PropertyAccessorProvider.GetAccessor((ClearanceData r) => r.Minimum);

    #region Processors

    private bool IsClearanceMinimumProperty<TObject, TProperty>(Expression<Func<TObject, TProperty>> expression)
    {
        // Matches on property name alone, so any expression whose property shares the Minimum name
        // is treated as this property.
        return PropertyAccessorProvider.GetAccessor(expression).PropertyName == ClearanceMinimumPropertyAccessor.PropertyName;
    }

    private bool SetClearanceMinimumProperty(ClearanceData obj, LengthValue value)
    {
        if (IsClearanceMinimumEqualsTo(obj, value))
            return false;
        CommandContext.Execute(new ClearanceMinimumSetCommand(obj, value));

        return true;
    }

    /// <summary>
    /// Example: Minimum 0.2 with matrix entries 0.2 and 0.3, setting 0.2 returns false, so the
    /// setter still issues a command; with an empty matrix only Minimum is compared.
    /// </summary>
    private bool IsClearanceMinimumEqualsTo(ClearanceData obj, LengthValue value)
    {
        if (!obj.Minimum.Equals(value))
            return false;

        return !obj.ClearanceByObjectTypeMatrix.Values.Any(v => v.Minimum != value);
    }

    #endregion

    #region Changing

    public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag? tag = null)
    {
        if (IsClearanceMinimumProperty(expression))
        {
            return EditingService.DoInTransaction(() =>
            {
                ClearanceData? rule = obj as ClearanceData;
                // The double cast is needed because TProperty is generic; a value that is not a
                // LengthValue throws here.
                LengthValue lengthValue = (LengthValue) (object) value;
                bool result = SetClearanceMinimumProperty(rule!, lengthValue);
                if (result)
                {
                    // Only the edited rule updates templated rules; the linked rule just gets the
                    // Minimum command, skipped when it already matches.
                    UpdateTemplatedRules(obj, value, expression);
                    if (rule!.LinkedRule != null)
                        SetClearanceMinimumProperty((ClearanceData) rule.LinkedRule, lengthValue);
                }

                return result;
            });
        }

        // Every other property, including MeasureTo, takes the BinaryRuleEditor path with its
        // linking and copying.
        return base.SetProperty(obj, value, expression, tag);
    }

    public override bool IsPropertyEqualsTo<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression)
    {
        if (IsClearanceMinimumProperty(expression))
            return IsClearanceMinimumEqualsTo(obj as ClearanceData, (LengthValue) (object) value);
        return base.IsPropertyEqualsTo(obj, value, expression);
    }

    #endregion
}
