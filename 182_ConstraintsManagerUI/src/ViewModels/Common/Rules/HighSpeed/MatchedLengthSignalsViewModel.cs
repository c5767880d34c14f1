/*
 * Holds one entry of a signal combobox: a display name, a string value and a length, each stored
 * through the base Set helper. The static Empty entry is one shared instance with a not-defined
 * label, a null value and zero length.
 */
using Melnotro.Data.Dimensional;

using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

/// <summary>
/// Describes combobox item info about signal-receiver primitive.
/// </summary>
public class MatchedLengthSignalsViewModel : ViewModelBase
{
    /// <summary>
    /// ViewModel that define empty signal-receiver state.
    /// </summary>
    public static MatchedLengthSignalsViewModel Empty { get; } =
        new MatchedLengthSignalsViewModel(Properties.Resources.Data_NotDefinedValue, null, LengthValue.Zero);

    /// <summary>
    /// Because Empty is a single instance with settable properties, any change to it is seen by
    /// every list that holds it.
    /// </summary>
    public MatchedLengthSignalsViewModel(string name, string value, LengthValue length)
    {
        Name = name;
        Value = value;
        Length = length;
    }

    private string name;
    public string Name
    {
        get => name;
        set => Set(ref name, value);
    }

    private string currentValue;
    public string Value
    {
        get => currentValue;
        set => Set(ref currentValue, value);
    }

    private LengthValue length;
    public LengthValue Length
    {
        get => length;
        set => Set(ref length, value);
    }

    /// <summary>
    /// Returning Name lets a list that shows items through ToString display the signal's name.
    /// </summary>
    public override string ToString() => Name;
}
