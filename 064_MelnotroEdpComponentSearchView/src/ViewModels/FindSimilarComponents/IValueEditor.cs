/*
 * Lets a value editor report whether it edits as text, combobox or custom.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

public interface IValueEditor
{
    ValueEditType ValueEditType { get; }
}

public enum ValueEditType
{
    Text,
    Combobox,
    Custom
}
