/*
 * Read-only grid cell for a pin-pair row that shows a string value and picks a font colour from
 * optional success and violation predicates and from the row's enabled state. Text read through
 * the base gets a disabled suffix when the row is disabled.
 */
using System.Linq.Expressions;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.CellPresenters;

public class SignalReadOnlyValueCellViewModel : GridTextCellSourceViewModel<ElectricalPinPairsItemViewModel, string>
{
    private static readonly Color fontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
    private static readonly Color successColor = ResourceHelper.GetSolidBrushByKey("SuccessBrush").Color;
    private static readonly Color violationColor = ResourceHelper.GetSolidBrushByKey("ErrorBrush").Color;
    private static readonly Color disabledFontColor = ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;
    /// <summary>
    /// Compiled once in the constructor from the expressions; with the three-argument constructor,
    /// or when either expression is null, FontColor always returns the subtitle colour.
    /// </summary>
    private readonly Func<ElectricalPinPairsItemViewModel, bool> successFunc;
    private readonly Func<ElectricalPinPairsItemViewModel, bool> violationFunc;
    private readonly ElectricalPinPairsItemViewModel constraintVm;

    public SignalReadOnlyValueCellViewModel(Expression<Func<ElectricalPinPairsItemViewModel, string>> expression,
        ElectricalPinPairsItemViewModel sourceObject,
        Expression<Func<ElectricalPinPairsItemViewModel, bool>> readOnlyFunc) : 
        base(expression, sourceObject, null, readOnlyFunc)
    {
        constraintVm = sourceObject;
    }
    
    public SignalReadOnlyValueCellViewModel(Expression<Func<ElectricalPinPairsItemViewModel, string>> expression,
        ElectricalPinPairsItemViewModel sourceObject,
        Expression<Func<ElectricalPinPairsItemViewModel, bool>> readOnlyFunc,
        Expression<Func<ElectricalPinPairsItemViewModel, bool>> successFunc,
        Expression<Func<ElectricalPinPairsItemViewModel, bool>> violationFunc) : 
        base(expression, sourceObject, null, readOnlyFunc)
    {
        constraintVm = sourceObject;
        this.successFunc = successFunc?.Compile();
        this.violationFunc = violationFunc?.Compile();
    }

    /// <summary>
    /// Gets cell font color
    /// </summary>
    public override Color? FontColor
    {
        get
        {
            if (successFunc is null || violationFunc is null)
                return fontColor;
            
            // Order matters: a passing row shows the success colour even when disabled, while a
            // disabled row that is not passing shows the disabled colour rather than the violation
            // colour.
            if (successFunc(SourceObject))
                return successColor;
            
            if (!IsEnabled)
                return disabledFontColor;
            
            return violationFunc(SourceObject) ? violationColor : fontColor;
        }
    }

    /// <summary>
    /// Evaluated on every read, so colour and text follow the row's current enabled state without a
    /// cached value.
    /// </summary>
    private bool IsEnabled => constraintVm.IsEnabled();

    public override string TextData
    {
        get
        {
            string textData = base.TextData;

            // The suffix is added only to non-blank text, so an empty cell stays empty instead of
            // showing just the disabled marker.
            if (!string.IsNullOrWhiteSpace(textData) && !IsEnabled)
            {
                textData += Resources.ViewModel_Rule_Disabled;
            }

            return textData;
        }
    }
}
