using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using LineThicknessPreset = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineThicknessPreset;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

/// <summary>
/// One line thickness preset of the document for the properties panel. The host's interface names
/// no member, so the panel reaches the preset through this class; a change runs as a line style
/// change of the document, so it can be undone with the settings.
/// </summary>
public class DrawingDocumentThicknessPatternAdapter : IDrawingDocumentThicknessPattern
{
    private readonly LineThicknessPreset preset;
    private readonly DrawingDocument document;
    private readonly IPropertyCommandService propertyCommandService;

    public DrawingDocumentThicknessPatternAdapter(LineThicknessPreset preset, DrawingDocument document, IPropertyCommandService propertyCommandService)
    {
        this.preset = preset;
        this.document = document;
        this.propertyCommandService = propertyCommandService;
    }

    public int GetId() => preset.Id;

    public bool GetIsSystem() => preset.IsSystem;

    public string GetName() => preset.Name;

    public void SetName(string name)
    {
        if (preset.IsSystem || preset.Name == name)
            return;

        Execute(propertyCommandService.GetCommand(preset, name, p => p.Name));
    }

    public double GetThickness() => preset.Thickness;

    public void SetThickness(double thickness)
    {
        if (preset.IsSystem || preset.Thickness == thickness || thickness <= 0)
            return;

        Execute(propertyCommandService.GetCommand(preset, thickness, p => p.Thickness));
    }

    private void Execute(ICommand command)
    {
        if (command != null)
            document.CommandContext.Execute(new ChangeLineStyleCommand(new[] { command }, document.DocumentOptions));

        document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }
}
