/*
 * Builds fresh per-preset adapters on every call from the document's current line style settings,
 * and changes those settings only through ChangeSettings. An add picks an id above both the
 * recorded maximum and every present id, then stores it as the new maximum, so the ids of removed
 * presets are not reused. A reset replaces one list with clones of the built-in defaults and
 * leaves the other list and both maximum ids as they are. Every member needs DocumentOptions to be
 * set.
 */
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using LineDashPatternPreset = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineDashPatternPreset;
using LineStyleSettings = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyleSettings;
using LineThicknessPreset = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineThicknessPreset;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

/// <summary>
/// The document's line styles for the properties panel: its dash patterns and line thicknesses,
/// each one editable through its own adapter. Adding, removing and resetting replace the
/// document's line style settings with a changed copy in one command, so each can be undone.
/// System presets are never removed; a reset puts back the built-in presets and drops the user's.
/// </summary>
public class DrawingDocumentStylesAdapter : IDrawingDocumentStyles
{
    private const string NewDashPatternName = "Custom dash";
    private const string NewThicknessName = "Custom thickness";
    /// <summary>
    /// Cloned for each new preset, so no two presets share this array.
    /// </summary>
    private static readonly double[] NewDashPattern = { 2.5, 2.5 };
    private const double NewThickness = 1.0;

    private readonly DrawingDocument document;
    private readonly IPropertyCommandService propertyCommandService;

    public DrawingDocumentStylesAdapter(DrawingDocument document, IPropertyCommandService propertyCommandService)
    {
        this.document = document;
        this.propertyCommandService = propertyCommandService;
    }

    /// <summary>
    /// Read anew on every access, so each member sees the settings the last command put in place.
    /// </summary>
    private LineStyleSettings Settings => document.DocumentOptions.LineStyleSettings;

    public IDrawingDocumentDashPattern[] GetDashPatterns()
    {
        return Settings.DashPatternPresets
            .Select(p => (IDrawingDocumentDashPattern)new DrawingDocumentDashPatternAdapter(p, document, propertyCommandService))
            .ToArray();
    }

    public void AddDashPattern()
    {
        ChangeSettings(settings =>
        {
            // For example, with MaxDashPatternPresetId 7 and presets 1, 2 and 5, the new id is
            // max(7, 5) + 1 = 8. With no presets and a maximum of 0 it is 1; DefaultIfEmpty keeps
            // Max from throwing on an empty list.
            int id = Math.Max(settings.MaxDashPatternPresetId, settings.DashPatternPresets.Select(p => p.Id).DefaultIfEmpty(0).Max()) + 1;
            settings.DashPatternPresets = settings.DashPatternPresets
                .Concat(new[] { new LineDashPatternPreset { Id = id, Name = NewDashPatternName, DashPattern = (double[])NewDashPattern.Clone(), IsSystem = false } })
                .ToArray();
            settings.MaxDashPatternPresetId = id;
        });
    }

    public void RemoveDashPattern(int id)
    {
        // Checked against the live settings. A system preset or an unknown id leaves the settings
        // alone and sends no command or message.
        if (!Settings.DashPatternPresets.Any(p => p.Id == id && !p.IsSystem))
            return;

        // MaxDashPatternPresetId is left as it is, so the next add does not hand out this id
        // again.
        ChangeSettings(settings => settings.DashPatternPresets = settings.DashPatternPresets.Where(p => p.Id != id).ToArray());
    }

    public void ResetDashPatterns()
    {
        // A new defaults object is built for each reset, and its presets are cloned so the
        // document never shares them.
        var defaults = new LineStyleDefaults().LineStyleSettings;
        ChangeSettings(settings => settings.DashPatternPresets = defaults.DashPatternPresets.Select(p => p.Clone()).ToArray());
    }

    public IDrawingDocumentThicknessPattern[] GetThicknessPatterns()
    {
        return Settings.ThicknessPresets
            .Select(p => (IDrawingDocumentThicknessPattern)new DrawingDocumentThicknessPatternAdapter(p, document, propertyCommandService))
            .ToArray();
    }

    public void AddThicknessPattern()
    {
        ChangeSettings(settings =>
        {
            // The same id rule as for dash patterns: a maximum of 3 with presets 1 and 4 gives 5.
            int id = Math.Max(settings.MaxThicknessPresetId, settings.ThicknessPresets.Select(p => p.Id).DefaultIfEmpty(0).Max()) + 1;
            settings.ThicknessPresets = settings.ThicknessPresets
                .Concat(new[] { new LineThicknessPreset { Id = id, Name = NewThicknessName, Thickness = NewThickness, IsSystem = false } })
                .ToArray();
            settings.MaxThicknessPresetId = id;
        });
    }

    public void RemoveThicknessPattern(int id)
    {
        // Checked against the live settings; a system preset or an unknown id changes nothing.
        if (!Settings.ThicknessPresets.Any(p => p.Id == id && !p.IsSystem))
            return;

        ChangeSettings(settings => settings.ThicknessPresets = settings.ThicknessPresets.Where(p => p.Id != id).ToArray());
    }

    public void ResetThicknessPatterns()
    {
        var defaults = new LineStyleDefaults().LineStyleSettings;
        ChangeSettings(settings => settings.ThicknessPresets = defaults.ThicknessPresets.Select(p => p.Clone()).ToArray());
    }

    /// <summary>
    /// Changes a copy of the settings and gives it to the document in one command.
    /// </summary>
    private void ChangeSettings(Action<LineStyleSettings> change)
    {
        // The current settings are cloned and the clone is changed, so the document keeps its own
        // settings object until the command replaces it.
        var settings = Settings.Clone();
        change(settings);

        // When the service returns no command nothing changes, but the message below is still
        // sent.
        var command = propertyCommandService.GetCommand(document.DocumentOptions, settings, o => o.LineStyleSettings);
        if (command != null)
            document.CommandContext.Execute(command);

        document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }
}
