/*
 * Wraps one document parameter for a properties panel. It reads the parameter's flags, name and
 * value directly and sends changes through the property command service. A setter that passes its
 * checks builds a command and hands it to Execute. Execute runs the command in the document's
 * command context and then tells the document context that a primitive changed.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

/// <summary>
/// One document parameter for the properties panel. Only an editable parameter takes a new name
/// or value, through the document's command context.
/// </summary>
public class DrawingDocumentParameterAdapter : IDrawingDocumentParameter
{
    private readonly DrawingDocumentParameter parameter;
    private readonly DrawingDocument document;
    private readonly IPropertyCommandService propertyCommandService;

    public DrawingDocumentParameterAdapter(DrawingDocumentParameter parameter, DrawingDocument document, IPropertyCommandService propertyCommandService)
    {
        this.parameter = parameter;
        this.document = document;
        this.propertyCommandService = propertyCommandService;
    }

    public DrawingDocumentParameter Parameter => parameter;

    public bool GetIsEditable() => parameter.IsEditable;

    public bool GetIsSystem() => parameter.IsSystem;

    public bool GetIsProject() => parameter.IsProjectParameter;

    public string GetName() => parameter.Name;

    public void SetName(string name)
    {
        // Does nothing for a parameter that is not editable, for an unchanged name, or for an
        // empty or whitespace-only name.
        if (!parameter.IsEditable || parameter.Name == name || string.IsNullOrWhiteSpace(name))
            return;

        Execute(propertyCommandService.GetCommand(parameter, name, p => p.Name));
    }

    public string GetValue() => parameter.Value;

    public void SetValue(string name)
    {
        // Unlike SetName, an empty value is accepted; only the editable flag and an unchanged
        // value stop it.
        if (!parameter.IsEditable || parameter.Value == name)
            return;

        Execute(propertyCommandService.GetCommand(parameter, name, p => p.Value));
    }

    private void Execute(ICommand command)
    {
        // With no command, no message is sent either.
        if (command == null)
            return;

        document.CommandContext.Execute(command);
        // The message names this adapter as its source, and it is skipped when the document has no
        // context.
        document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }
}
