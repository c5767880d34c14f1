/*
 * Holds the text of a free-text task property: setting Text validates it and reports the new text,
 * and ToAdapterModel wraps it as a text model.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Models;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

/// <summary>
/// Free-text field, its text shown under the given line limit.
/// </summary>
public class TaskTextPropertyViewModel(PropertyDefinitionModel propertyDefinition, LineLimit lineLimit) : TaskPropertyBaseViewModel(propertyDefinition)
{
    private string text;

    public LineLimit LineLimit { get; } = lineLimit;

    public string Text
    {
        get => text;
        set
        {
            // Text that has not changed is neither validated nor reported.
            if (!Set(ref text, value))
                return;
            ValidateProperty(nameof(Text), value);
            RaiseValueChanged(value);
        }
    }

    /// <summary>
    /// Whitespace-only text counts as having no value; for example, "  " gives false, yet
    /// ToAdapterModel still passes that text on unchanged.
    /// </summary>
    public override bool HasValue => !string.IsNullOrWhiteSpace(Text);

    public override PropertyModel ToAdapterModel() => PropertyModel.CreateText(Text);
}
