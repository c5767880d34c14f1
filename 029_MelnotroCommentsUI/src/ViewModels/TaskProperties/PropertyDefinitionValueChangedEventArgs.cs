namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

/// <summary>
/// A tracker field's value changed: the field's id and the id (or text) of its new value.
/// </summary>
public class PropertyDefinitionValueChangedEventArgs(string propertyId, string valueId) : EventArgs
{
    public string PropertyId { get; } = propertyId;

    public string ValueId { get; } = valueId;
}
