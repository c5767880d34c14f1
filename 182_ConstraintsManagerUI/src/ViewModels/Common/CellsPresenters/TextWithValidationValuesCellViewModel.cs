/*
 * Shows a grid text cell whose font color depends on a check of the row's source object. A
 * registered predicate returning true switches the text to the invalid-value color; otherwise the
 * normal text color is used. Each edit re-raises FontColor so the check runs again.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.CellsPresenters;

internal class TextWithValidationValuesCellViewModel<TSource, TProperty> : GridTextCellSourceViewModel<TSource, TProperty>
    where TSource : Infrastructure.ViewModels.ViewModelBase
{
    private readonly TSource constraintVm;
    private Predicate<TSource> validation;

    private static readonly Color normalFontColor;

    private static readonly Color invalidValueFontColor;

    /// <summary>
    /// Runs once for each closed generic type, so each TSource/TProperty pair reads both brush
    /// colors once.
    /// </summary>
    static TextWithValidationValuesCellViewModel()
    {
        normalFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        invalidValueFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
    }

    public TextWithValidationValuesCellViewModel(
        Expression expression,
        TSource sourceObject,
        IGridCellValueConverter converter = null,
        Expression<Func<TSource, bool>> isReadonlyCondition = null,
        bool isHighlighted = false)
        : base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
    {
        constraintVm = sourceObject;
    }

    /// <summary>
    /// Replaces any earlier predicate and raises no change, so the color refreshes on the next
    /// SetValue.
    /// </summary>
    public void RegisterValidation(Predicate<TSource> predicate)
    {
        validation = predicate;
    }

    /// <summary>
    /// The ?? binds before ?:, so with no predicate registered the result is false and the normal
    /// color is used.
    /// </summary>
    public override Color? FontColor =>
        validation?.Invoke(constraintVm) ?? false ? invalidValueFontColor : normalFontColor;

    public override Color? HoverFontColor => normalFontColor;

    public override object GetValue()
    {
        if (IsReadOnly)
        {
            return null;
        }

        var result = base.GetValue();
        // A null value is shown as an empty string.
        return result == null ? string.Empty : result;
    }

    public override void SetValue(object value)
    {
        base.SetValue(value);
        OnPropertyChanged(nameof(FontColor));
    }
}
