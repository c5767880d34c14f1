/*
 * Wraps one editable parameter value as typed text. For Double-kind descriptors it also tries to
 * turn that text into a dimensional value with a unit. Each text edit reparses the text and
 * notifies DisplayValueText. A failed parse leaves DimValue null and sets an error message, which
 * the indexer returns for every property. DisplayValueText shows the formatted dimensional value
 * when parsing succeeded, and the raw text otherwise.
 */
using Melnotro.Controls.Wpf.Dialogs;
using System.Globalization;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Converters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

public class EditableParameterValueViewModel : ViewModelBase
{
    private readonly ValueDescriptor valueDescriptor;

    private string editableValueText;
    private string editedValueError;

    public DimValue? DimValue { get; private set; }
    
    /// <summary>
    /// The number is printed with invariant culture, so 1.5 becomes "1.5" under any UI culture, and
    /// then goes through the text constructor.
    /// </summary>
    public EditableParameterValueViewModel(double value, ValueDescriptor descriptor)
        : this(value.ToString(NumberFormatInfo.InvariantInfo), descriptor)
    {
    }

    public EditableParameterValueViewModel(string valueText, ValueDescriptor descriptor)
    {
        // A null descriptor falls back to ValueDescriptor.Default, so later reads of ValueKind and
        // Unit need no null check on the descriptor.
        valueDescriptor = descriptor ?? ValueDescriptor.Default;
        
        editableValueText = valueText;

        if (valueDescriptor.ValueKind == ValueKind.Double)
        {
            ParseToDimValue();
        }
        
        // After a successful parse in the constructor, the stored text is replaced by the parsed
        // value's invariant string. Later edits through EditableValueText are reparsed but keep
        // the text as typed.
        if (DimValue != null)
        {
            editableValueText = DimValue.Value.ToInvariantAsIsString();
        }
    }

    public string EditableValueText
    {
        get => editableValueText;
        set => SetAndRun(ref editableValueText, value, UpdateValue, nameof(EditableValueText));
    }

    private void UpdateValue()
    {
        if (valueDescriptor.ValueKind == ValueKind.Double)
        {
            ParseToDimValue();
        }
        
        RaisePropertyChanged(nameof(DisplayValueText));
    }

    private void ParseToDimValue()
    {
        // Without text or a unit there is nothing to parse against, so DimValue stays empty.
        DimValue = null;
        if (string.IsNullOrEmpty(EditableValueText) || valueDescriptor.Unit == null)
            return;

        // The parse first tries the descriptor's unit id, then its dimension. The result is
        // re-expressed through AutoSelectUnit in the unit's system.
        if (Melnotro.Data.Dimensional.DimValue.TryParse(EditableValueText, valueDescriptor.Unit.Id, 
                out var newDimValue) || Melnotro.Data.Dimensional.DimValue.TryParse(EditableValueText, valueDescriptor.Unit.Dimension, out newDimValue))
        {
            DimValue = newDimValue.AutoSelectUnit(valueDescriptor.Unit.System);
            editedValueError = null;
        }
        else
            editedValueError = "Parsing error";
    }

    /// <summary>
    /// Falls back to the raw text whenever DimValue is null: for non-Double kinds, for empty text,
    /// for a missing unit, or after a parse error.
    /// </summary>
    public string DisplayValueText => DimValue == null ? EditableValueText : ValueToDisplayValueConverter.Convert(DimValue.Value, false);

    /// <summary>
    /// Same error message for every property; it is set on failure and cleared on a successful parse.
    /// </summary>
    public string this[string property] => editedValueError;

    public override string ToString()
    {
        return DisplayValueText;
    }
}
