/*
 * An editable parameter whose Value falls back to InitialValue when empty. Each value assignment
 * asks the data source to validate the model, unless SuppressValidate is set.
 */
using Melnotro.Controls.Wpf;

namespace SimModel.Models.Parameters;

public class ParameterModel : NotifyPropertyChangedBase
{
    private readonly IImplementationDataSource dataSource;
    private string modelName;
    private string modelValue;
    private string modelInitialValue;
    private bool showInComponent;
    
    public ParameterModel(IImplementationDataSource dataSource)
    {
        this.dataSource = dataSource;
    }

    public string Name
    {
        get => modelName;
        set => Set(ref modelName, value);
    }

    public string Value
    {
        // With InitialValue "1k" and no value set, Value reads "1k" and IsValueChanged is false.
        get => string.IsNullOrEmpty(modelValue) ? InitialValue : modelValue;
        set => SetAndRun(ref modelValue, value, OnValueChanged);
    }

    public string InitialValue
    {
        get => modelInitialValue;
        set => Set(ref modelInitialValue, value);
    }

    private void OnValueChanged()
    {
        OnPropertyChanged(nameof(Name));
        if (!SuppressValidate)
            dataSource.ValidateModel();
    }

    public bool ShowInComponent
    {
        get => showInComponent;
        set => Set(ref showInComponent, value);
    }

    public ParameterModelType Type { get; set; }

    /// <summary>
    /// Compared after the fallback, so clearing the value back to empty counts as unchanged.
    /// </summary>
    public bool IsValueChanged => Value != InitialValue;
    
    /// <summary>
    /// Set flag to supress validation.
    /// </summary>
    /// <remarks>May be used to supress validation when all parameters are in the loop.</remarks>
    public bool SuppressValidate { get; set; } = false;
}
