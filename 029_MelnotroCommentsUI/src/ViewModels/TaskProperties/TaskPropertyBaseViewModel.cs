/*
 * Shared base for task form fields. It exposes the definition's Id, required flag and label, and
 * combines required-ness, HasValue and validation errors into IsValid, which
 * TaskProviderViewModel.CanPost checks for every field. Derived classes call RaiseValueChanged
 * with the new value or option id, tagged with this field's Id.
 */
using System.Collections;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public abstract class TaskPropertyBaseViewModel : NotifyPropertyChangedBase
{
    public event EventHandler<PropertyDefinitionValueChangedEventArgs> ValueChanged;

    public PropertyDefinitionModel PropertyDefinition { get; }

    protected TaskPropertyBaseViewModel(PropertyDefinitionModel propertyDefinition)
    {
        PropertyDefinition = propertyDefinition;
    }

    public string Id => PropertyDefinition.Id;
    public bool IsRequired => PropertyDefinition.Required;
    /// <summary>
    /// A required field named "Priority" is shown as "Priority *".
    /// </summary>
    public string Label => PropertyDefinition.Name + (IsRequired ? " *" : null);

    public abstract bool HasValue { get; }

    /// <summary>
    /// An optional field with no value is valid unless it has validation errors.
    /// </summary>
    public virtual bool IsValid => (!IsRequired || HasValue) && !HasErrors;

    protected void RaiseValueChanged(string optionId)
    {
        var valueChangedEventArgs = new PropertyDefinitionValueChangedEventArgs(Id, optionId);
        ValueChanged?.Invoke(this, valueChangedEventArgs);
    }

    /// <summary>
    /// Optional fields are never checked. For required ones, null, an empty collection or a blank
    /// string adds the mandatory error, and anything else calls ClearValidationErrors.
    /// </summary>
    public override void ValidateProperty(string propertyName, object value)
    {
        if (!IsRequired)
        {
            return;
        }

        if (value is null or ICollection { Count: < 1 }
            || value is string strValue && string.IsNullOrWhiteSpace(strValue)
           )
        {
            AddValidationError(propertyName, Comments.UI.Properties.Resources.FieldValidationIsMandatory);
        }
        else
        {
            ClearValidationErrors();
        }
    }

    public abstract PropertyModel ToAdapterModel();
}
