using Melnotro.Controls.Wpf;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters;

/// <summary>
/// A library component's parameter offered in the update-parameters dialog: checked to copy its
/// value onto the chosen variants; marked when a variant's part holds another value.
/// </summary>
public class ParameterSelectorViewModel : NotifyPropertyChangedBase
{
    private bool isChecked;
    private bool isDifferentFromOrigin;

    public ParameterSelectorViewModel(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; }

    public string Value { get; }

    public bool IsChecked
    {
        get => isChecked;
        set => Set(ref isChecked, value);
    }

    public bool IsDifferentFromOrigin
    {
        get => isDifferentFromOrigin;
        set => Set(ref isDifferentFromOrigin, value);
    }
}
