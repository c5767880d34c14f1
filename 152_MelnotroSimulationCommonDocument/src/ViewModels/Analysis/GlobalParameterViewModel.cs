/*
 * Wraps a global parameter model for display and editing: Name and Value read and write the model
 * directly, while the calculated value, its display text, the constant flag and the error text
 * live only in this view model. The three NeedDisplay flags are derived from ErrorText and
 * IsConstValue, and exactly one of them is true at any time, so a view can show either the
 * calculated value, the user's value or the error.
 */
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class GlobalParameterViewModel : NotifyPropertyChangedBase
{
    private readonly Models.Analysis.Settings.GlobalParameter model;
    public GlobalParameterViewModel(Models.Analysis.Settings.GlobalParameter model)
    {
        this.model = model;
    }

    public string Name
    {
        get => model.Name;
        set
        {
            model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public string Value
    {
        get => model.Value;
        set
        {
            model.Value = value;
            OnPropertyChanged(nameof(Value));
        }
    }

    private double calculatedValue;
    public double CalculatedValue
    {
        get => calculatedValue;
        set => Set(ref calculatedValue, value, nameof(CalculatedValue));
    }

    private string calculatedDisplayValue;
    public string CalculatedDisplayValue
    {
        get => calculatedDisplayValue;
        set => Set(ref calculatedDisplayValue, value, nameof(CalculatedDisplayValue));
    }

    private bool isConstValue;
    public bool IsConstValue
    {
        get => isConstValue;
        set
        {
            Set(ref isConstValue, value, nameof(IsConstValue));
            OnPropertyChanged(nameof(NeedDisplayCalculatedValue));
            OnPropertyChanged(nameof(NeedDisplayUserValue));
        }
    }

    private string errorText;
    public string ErrorText
    {
        get => errorText;
        set
        {
            // The error text decides all three NeedDisplay flags, which are computed and have no
            // fields, so each one is re-announced here or bound views keep showing the old choice.
            Set(ref errorText, value, nameof(ErrorText));
            OnPropertyChanged(nameof(NeedDisplayCalculatedValue));
            OnPropertyChanged(nameof(NeedDisplayUserValue));
            OnPropertyChanged(nameof(NeedDisplayError));
        }
    }

    public bool IsReadOnly { get; set; }

    /// <summary>
    /// Null and empty both count as no error. Example: empty ErrorText with IsConstValue true makes
    /// only NeedDisplayUserValue true; any non-empty ErrorText makes only NeedDisplayError true.
    /// </summary>
    private bool IsValueCalculated => string.IsNullOrEmpty(ErrorText);

    public bool NeedDisplayCalculatedValue => IsValueCalculated && !IsConstValue;
    public bool NeedDisplayUserValue => IsValueCalculated && IsConstValue;
    public bool NeedDisplayError => !IsValueCalculated;
}
