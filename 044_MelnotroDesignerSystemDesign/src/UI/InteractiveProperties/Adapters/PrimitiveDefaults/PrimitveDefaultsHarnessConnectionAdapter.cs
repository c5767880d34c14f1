/*
 * Mirrors the wire-connection defaults adapter for harness connections. The base class receives
 * the harness connection type, and every read and write goes through the stored harness line
 * style, its dash-pattern and thickness lists, and the harness designator. Getters convert stored
 * values to interface types. Setters derive a new line style from the stored one and the current
 * preset settings, store it and call SetModified.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults;

public class PrimitveDefaultsHarnessConnectionAdapter : PrimitiveDefaultsConnectionBaseAdapter
{
    private ILinkedPropertySource designatorSource;

    public PrimitveDefaultsHarnessConnectionAdapter(DocumentDefault documentDefault,
        IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams,
        TSdConnectionType.sdctHarness)
    {
        designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.HarnessConnection.Designator,
            optionsPageParams);
    }

    /// <summary>
    /// Exposes the designator source built in the constructor to the base adapter.
    /// </summary>
    protected override ILinkedPropertySource DesignatorSource => designatorSource;

    public override LineStyle GetLineStyle()
    {
        return LineStyleConverter.ConvertTo(DocumentDefaults.HarnessConnection.LineStyle);
    }

    public override void SetLineStyle(LineStyle lineStyle)
    {
        DocumentDefaults.HarnessConnection.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
        SetModified();
    }

    public override LineThicknessPreset[] GetLineThicknessPresets()
    {
        // Builds a fresh array from the stored harness thickness list on each call; the same list
        // also feeds ThicknessPresets in GetLineStyleSettings.
        return DocumentDefaults.HarnessConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo)
            .ToArray();
    }

    public override LineStyleSettings GetLineStyleSettings()
    {
        return new LineStyleSettings
        {
            DashPatternPresets = DocumentDefaults.HarnessConnection.LineDashPatterns
                .Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
            ThicknessPresets = DocumentDefaults.HarnessConnection.LineThicknesses
                .Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
        };
    }

    public override uint GetLineColor()
    {
        return ColorConverter.ConvertTo(DocumentDefaults.HarnessConnection.LineStyle.Color);
    }

    public override void SetLineColor(uint value)
    {
        // The stored style and current presets are passed in with the new colour, and the result
        // replaces the stored harness style whole.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.HarnessConnection.LineStyle,
            GetLineStyleSettings(), value);

        DocumentDefaults.HarnessConnection.LineStyle = newStyle;
        SetModified();
    }

    public override object GetThicknessPresetId()
    {
        return DocumentDefaults.HarnessConnection.LineStyle.ThicknessPresetId;
    }

    public override void SetThicknessPresetId(object value)
    {
        // Only the thickness id position is filled; value must be null or a boxed int, or the
        // unboxing cast throws InvalidCastException.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.HarnessConnection.LineStyle,
            GetLineStyleSettings(), null, (int?)value, null);

        DocumentDefaults.HarnessConnection.LineStyle = newStyle;
        SetModified();
    }

    public override object GetDashPatternPresetId()
    {
        // When no dash pattern is stored, this returns the default value of the id type instead of
        // null.
        return DocumentDefaults.HarnessConnection.LineStyle.DashPatternPresetId.GetValueOrDefault();
    }

    public override void SetDashPatternPresetId(object value)
    {
        // Mirrors SetThicknessPresetId, with only the dash-pattern position filled.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.HarnessConnection.LineStyle,
            GetLineStyleSettings(), null, null, (int?)value);

        DocumentDefaults.HarnessConnection.LineStyle = newStyle;
        SetModified();
    }
}
