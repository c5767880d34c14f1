/*
 * Presents a single-choice task property as a list of options plus the one selected. Each option
 * is built with RaiseValueChanged as its callback. Setting SelectedOption validates the selection
 * and reports its ID, and ToAdapterModel turns the selection into a model that carries it both as
 * the value and as the only option.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

/// <summary>
/// Single-choice field over the definition's options; picking an option clears the others and
/// reports the picked option's id.
/// </summary>
public class TaskSelectPropertyViewModel : TaskPropertyBaseViewModel
{
    private PropertyOptionViewModel selectedOption;

    public TaskSelectPropertyViewModel(PropertyDefinitionModel propertyDefinition)
        : base(propertyDefinition)
    {
        // A definition without options produces an empty list instead of failing.
        Options.AddRange((propertyDefinition.Options ?? new List<AllowedValueModel>())
            .Select(option => new PropertyOptionViewModel(option, RaiseValueChanged)));
    }

    public ObservableCollectionEx<PropertyOptionViewModel> Options { get; } = new();

    public PropertyOptionViewModel SelectedOption
    {
        get => selectedOption;
        set
        {
            // Setting the same option again does nothing: there is no validation and no report.
            if (!Set(ref selectedOption, value))
                return;
            ValidateProperty(nameof(SelectedOption), value);
            // Clearing the selection reports a null ID.
            RaiseValueChanged(value?.Id);
        }
    }

    public override bool HasValue => SelectedOption != null;

    /// <summary>
    /// With nothing selected the result is null rather than an empty select model.
    /// </summary>
    public override PropertyModel ToAdapterModel() =>
        SelectedOption == null ? null : new SelectPropertyModel
        {
            Value = PropertyModel.CreateSelectValue(SelectedOption.GetModel()),
            Options = new() { PropertyModel.CreateSelectOption(SelectedOption.GetModel()) }
        };
}
