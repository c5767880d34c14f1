/*
 * Wraps one dash pattern preset of a drawing document so the interactive properties UI can read
 * its id, system flag, name and pattern, and can rename it or change its pattern. Reads go
 * straight to the preset. Writes ask the property command service for a property-change command
 * built from the target property expression, then run it through the document's command context.
 * Pattern changes are wrapped in a ChangeLineStyleCommand together with the document options. A
 * DrawingPrimitiveChangedMessage follows each pattern change.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using CommandContextWrapper = Melnotro.Infrastructure.Interfaces.IDocumentContext;
using System.Linq.Expressions;
using LineDashPatternPreset = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineDashPatternPreset;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

// Summary:
//     Adapter for the interactive properties framework for dash pattern.
public class DrawingDocumentDashPatternAdapter : IDrawingDocumentDashPattern
{
    private readonly LineDashPatternPreset lineDashPatternPreset;
    private readonly DrawingDocument drawingDocument;

    private readonly IPropertyCommandService propertyCommandService;

    // Summary:
    //     Constructor.
    public DrawingDocumentDashPatternAdapter(LineDashPatternPreset lineDashPatternPreset, DrawingDocument document, IPropertyCommandService propertyCommandService)
    {
        this.lineDashPatternPreset = lineDashPatternPreset;
        this.propertyCommandService = propertyCommandService;
        this.drawingDocument = document;
        // The document context is captured once here, and CommandContext reads through it on each
        // access.
        this.DocumentContext = document.Context;
    }

    private CommandContextWrapper DocumentContext { get; }
    private ICommandContext CommandContext => DocumentContext.CommandContext;

    public int GetId()
    {
        return lineDashPatternPreset.Id;
    }

    public bool GetIsSystem()
    {
        return lineDashPatternPreset.IsSystem;
    }

    // Summary:
    //     Gets dash pattern name.
    //
    // Returns:
    //     Pattern name.
    public string GetName()
    {
        return lineDashPatternPreset.Name;
    }
    
    // Summary:
    //     Sets dash pattern name.
    //
    // Parameters:
    //   name:
    //     Line name.
    public void SetName(string name)
    {
        // Returns early when the name already matches, so no command is created for an unchanged
        // value.
        if (this.lineDashPatternPreset?.Name == name)
            return;
        // A null result means the service produced no command, and nothing is executed.
        var cmd = propertyCommandService.GetCommand(this.lineDashPatternPreset, name, o => o.Name);
        if (cmd is not null)
            CommandContext.Execute(cmd);
    }

    // Summary:
    //     Gets dash pattern.
    //
    // Returns:
    //     Line pattern.
    public double[]? GetPattern()
    {
        return lineDashPatternPreset.DashPattern;
    }

    // Summary:
    //     Sets dash pattern.
    //
    // Parameters:
    //   pattern:
    //     Line pattern.
    public void SetPattern(double[]? pattern)
    {
        // Unlike SetName there is no equality check here, so whether a command comes back is left
        // to the service.
        var propertyChangeCommand = propertyCommandService.GetCommand(this.lineDashPatternPreset, pattern, o => o.DashPattern);
        if (propertyChangeCommand is not null)
        {
            // The property change runs inside a line style command that also receives the document
            // options.
            CommandContext.Execute(new ChangeLineStyleCommand([propertyChangeCommand], this.drawingDocument.DocumentOptions));
        }
        // The message is sent even when no command was produced or executed.
        DocumentContext.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }
}
