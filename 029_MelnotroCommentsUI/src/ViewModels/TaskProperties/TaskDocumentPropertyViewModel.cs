using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Models;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

/// <summary>
/// Rich-text (document) field: its text is sent as the tracker's document value.
/// </summary>
public class TaskDocumentPropertyViewModel(PropertyDefinitionModel propertyDefinition, LineLimit lineLimit) : TaskTextPropertyViewModel(propertyDefinition, lineLimit)
{
    public override PropertyModel ToAdapterModel() => PropertyModel.CreateDocument(Text);
}
