/*
 * Number field kept as text: each assignment validates the text and raises ValueChanged with it.
 * Empty text or text that int.TryParse accepts clears the errors. For example, "12" passes, while
 * "1.5" or "abc" adds the numbers-only error, which makes IsValid false.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Properties;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public class TaskNumberPropertyViewModel(PropertyDefinitionModel propertyDefinition) : TaskPropertyBaseViewModel(propertyDefinition)
{
    private string numberValue;

    public string NumberValue
    {
        get => numberValue;
        set
        {
            SetAndRun(ref numberValue, value, ValidateValue);

            // Raised on every assignment, even when the text is unchanged.
            RaiseValueChanged(numberValue);
        }
    }

    private void ValidateValue()
    {
        if (string.IsNullOrEmpty(numberValue) || int.TryParse(NumberValue, out _))
        {
            ClearValidationErrors();
        }
        else
        {
            AddValidationError(nameof(NumberValue), Resources.FieldValidationNumbersOnly);
        }
    }

    /// <summary>
    /// Any non-empty text counts as a value, even text that failed validation.
    /// </summary>
    public override bool HasValue => !string.IsNullOrEmpty(numberValue);

    public override PropertyModel ToAdapterModel()
    {
        return PropertyModel.CreateNumber(NumberValue);
    }
}
