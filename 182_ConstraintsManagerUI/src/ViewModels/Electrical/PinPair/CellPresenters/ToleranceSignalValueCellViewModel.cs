/*
 * Grid cell for a pin-pair row's tolerance, built from a column definition, that shows the row's
 * tolerance or a placeholder when no rule is assigned, with colours for the disabled and
 * placeholder states. Editing reads the bound value through the base.
 */
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.CellPresenters;

public class ToleranceSignalValueCellViewModel : GridTextCellSourceViewModel<ElectricalPinPairsItemViewModel, string>
{
    private static Color fontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
    private static Color emptyValueFontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;
    private static readonly Color disabledFontColor = ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;
    private readonly ElectricalPinPairsItemViewModel constraintVm;
    
    public ToleranceSignalValueCellViewModel(ColumnViewModel column, ElectricalPinPairsItemViewModel sourceObject) : 
        base(column.Expression, sourceObject, column.Converter, column.IsReadonlyCondition, column.IsHighlighted)
    {
        constraintVm = sourceObject;
    }
    
    public override string TextData
    {
        get
        {
            // Without an assigned rule the placeholder text replaces the tolerance; the disabled
            // suffix is appended only to non-blank text.
            string textData = constraintVm.HasAssignedRule ? constraintVm.Tolerance : Resources.ViewModel_Electrical_PinPair_Tolerance_EmptyValue;
            if (!string.IsNullOrWhiteSpace(textData) && !IsEnabled)
            {
                textData += Resources.ViewModel_Rule_Disabled;
            }

            return textData;
        }
    }
    
    /// <summary>
    /// Gets cell font color
    /// </summary>
    public override Color? FontColor
    {
        get
        {
            // The disabled colour takes precedence over both the normal and placeholder colours.
            if (!IsEnabled)
            {
                return disabledFontColor;
            }

            return constraintVm.HasAssignedRule ? fontColor : emptyValueFontColor;
        }
    }

    private bool IsEnabled => constraintVm.IsEnabled();

    /// <summary>
    /// Gets a data for edit functionality
    /// </summary>
    /// <returns>Data for edit</returns>
    public override object GetValue()
    {
        // Read-only cells give the editor null; otherwise a null bound value becomes an empty
        // string so the editor starts blank.
        if (IsReadOnly)
        {
            return null;
        }

        var value = GetValueInternal();

        if (value is null)
        {
            return string.Empty;
        }

        return value;
    }
}
