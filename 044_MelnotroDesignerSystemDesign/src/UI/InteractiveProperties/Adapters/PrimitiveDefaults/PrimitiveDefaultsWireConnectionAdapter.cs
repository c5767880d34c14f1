/*
 * Maps the wire-connection defaults onto the connection adapter base shared with harness
 * connections, and hands the base class the wire connection type and a designator source. Each
 * getter converts the stored wire line style, colour or preset id into an interface value. Each
 * setter builds a new line style from the stored one plus the preset settings, writes it back and
 * calls SetModified. Preset settings are recomputed from the stored dash-pattern and thickness
 * lists on every call.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults;

public class PrimitiveDefaultsWireConnectionAdapter : PrimitiveDefaultsConnectionBaseAdapter
{
    private ILinkedPropertySource designatorSource;


    public PrimitiveDefaultsWireConnectionAdapter(DocumentDefault documentDefault,
        IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams,
        TSdConnectionType.sdctWire)
    {
        designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.WireConnection.Designator,
            optionsPageParams);
    }

    /// <summary>
    /// Gives the base adapter access to the designator source created in the constructor.
    /// </summary>
    protected override ILinkedPropertySource DesignatorSource => designatorSource;

    public override LineStyle GetLineStyle()
    {
        return LineStyleConverter.ConvertTo(DocumentDefaults.WireConnection.LineStyle);
    }

    public override void SetLineStyle(LineStyle lineStyle)
    {
        DocumentDefaults.WireConnection.LineStyle = LineStyleConverter.ConvertFrom(lineStyle);
        SetModified();
    }

    public override LineThicknessPreset[] GetLineThicknessPresets()
    {
        return DocumentDefaults.WireConnection.LineThicknesses.Select(LineThicknessPresetConverter.ConvertTo)
            .ToArray();
    }

    public override LineStyleSettings GetLineStyleSettings()
    {
        return new LineStyleSettings
        {
            DashPatternPresets = DocumentDefaults.WireConnection.LineDashPatterns
                .Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
            ThicknessPresets = DocumentDefaults.WireConnection.LineThicknesses
                .Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
        };
    }

    public override uint GetLineColor()
    {
        return ColorConverter.ConvertTo(DocumentDefaults.WireConnection.LineStyle.Color);
    }

    public override void SetLineColor(uint value)
    {
        // Passes the current style and presets along with the new colour; the returned style
        // replaces the stored one whole, not just its colour.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.WireConnection.LineStyle,
            GetLineStyleSettings(), value);

        DocumentDefaults.WireConnection.LineStyle = newStyle;
        SetModified();
    }

    public override object GetThicknessPresetId()
    {
        return DocumentDefaults.WireConnection.LineStyle.ThicknessPresetId;
    }

    public override void SetThicknessPresetId(object value)
    {
        // Only the thickness id argument is set and the other two are null; value must be null or
        // a boxed int, otherwise the cast throws InvalidCastException.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.WireConnection.LineStyle,
            GetLineStyleSettings(), null, (int?)value, null);

        DocumentDefaults.WireConnection.LineStyle = newStyle;
        SetModified();
    }

    public override object GetDashPatternPresetId()
    {
        // When no dash pattern is stored, this returns the default value of the id type instead of
        // null.
        return DocumentDefaults.WireConnection.LineStyle.DashPatternPresetId.GetValueOrDefault();
    }

    public override void SetDashPatternPresetId(object value)
    {
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.WireConnection.LineStyle,
            GetLineStyleSettings(), null, null, (int?)value);

        DocumentDefaults.WireConnection.LineStyle = newStyle;
        SetModified();
    }
}
