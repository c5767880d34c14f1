/*
 * Presents the virtual-module defaults stored in a DocumentDefault as an
 * IVirtualModuleDrawingObject, so the property UI for placed virtual modules can edit the default
 * border style, border colour, preset ids and fill colour. Reads convert stored defaults into
 * interface types through the converter classes. Writes convert back, replace the stored value and
 * then call SetModified. Members that only fit a placed object, such as size, parameters, entries
 * and linked components, return fixed zero, false, null or empty values, and their mutators ignore
 * their input.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults;

public class PrimitiveDefaultsVirtualModuleAdapter : PrimitiveDefaultsAdapter<DocumentDefault>,
    IVirtualModuleDrawingObject
{
    /// <summary>
    /// Built once in the constructor from the default designator and the options page parameters,
    /// and returned as the same instance by every GetDesignator call.
    /// </summary>
    private readonly PrimitiveDefaultsLinkedPropertySource designatorSource;
    private readonly PrimitiveDefaultsLinkedPropertySource titleSource;

    public PrimitiveDefaultsVirtualModuleAdapter(DocumentDefault documentDefault,
        IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams)
    {
        designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.VirtualModule.Designator,
            optionsPageParams);
        titleSource =
            new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.VirtualModule.Title, optionsPageParams);
    }

    public int GetIdentity()
    {
        return 0;
    }

    public ObjectType GetPrimitiveType()
    {
        return ObjectType.VirtualModule;
    }

    public IDrawingDocument GetGraphicalDocument()
    {
        return null;
    }

    public bool GetSelectedState()
    {
        return false;
    }

    public ILinkedPropertySource GetDesignator()
    {
        return designatorSource;
    }

    public void AddParameter(string name, string value)
    {
        return;
    }

    public void RemoveParameter(string parameterName)
    {
        return;
    }

    public IDrawingObjectParameter[] GetParameters()
    {
        // Returns an empty array rather than null, so callers can enumerate it without a null
        // check.
        return CollectionHelper.Empty<IDrawingObjectParameter>();
    }

    public ILinkedPropertySource GetTitle()
    {
        return titleSource;
    }

    public double GetWidth()
    {
        return 0;
    }

    /// <summary>
    /// Size is not part of the stored defaults, so the value passed in is dropped and GetWidth
    /// keeps returning 0.
    /// </summary>
    public void SetWidth(double width)
    {
    }

    public double GetHeight()
    {
        return 0;
    }

    public void SetHeight(double height)
    {
    }

    public LineStyle GetLineStyle()
    {
        return LineStyleConverter.ConvertTo(DocumentDefaults.VirtualModule.BorderStyle);
    }

    public void SetLineStyle(LineStyle lineStyle)
    {
        DocumentDefaults.VirtualModule.BorderStyle = LineStyleConverter.ConvertFrom(lineStyle);
        SetModified();
    }

    public FillStyle GetFillStyle()
    {
        // The stored default holds only a colour, so it is wrapped in a drawing-layer FillStyle
        // with just Color set before being converted to the interface FillStyle.
        return FillStyleConverter.ConvertTo(new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle
            {Color = DocumentDefaults.VirtualModule.FillStyle});
    }

    public void SetFillStyle(FillStyle fillStyle)
    {
        var newFillStyle = FillStyleConverter.ConvertFrom(fillStyle);
        // Only the Color of the converted fill is kept, and any other attribute the incoming fill
        // carries is not stored.
        DocumentDefaults.VirtualModule.FillStyle = newFillStyle.Color;
        SetModified();
    }

    public IDrawingObjectEntry[] GetEntries()
    {
        return CollectionHelper.Empty<IDrawingObjectEntry>();
    }

    public ILinkedComponentDrawingObject[] GetLinkedComponents()
    {
        return CollectionHelper.Empty<ILinkedComponentDrawingObject>();
    }

    public void AddLinkedComponent()
    {
    }

    public void RemoveLinkedComponent(ILinkedComponentDrawingObject component)
    {
    }

    public void UpdateLinkedComponents(System.Collections.Generic.IEnumerable<ILinkedComponentDrawingObject> components)
    {
    }

    public LineStyleSettings GetLineStyleSettings()
    {
        // Rebuilt on every call from the stored border dash-pattern and thickness lists, so the
        // setters below always pass the current presets to the converter.
        return new LineStyleSettings
        {
            DashPatternPresets = DocumentDefaults.VirtualModule.BorderLineDashPatterns
                .Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
            ThicknessPresets = DocumentDefaults.VirtualModule.BorderLineThicknesses
                .Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
        };
    }

    public uint GetLineColor()
    {
        return ColorConverter.ConvertTo(DocumentDefaults.VirtualModule.BorderStyle.Color);
    }

    public void SetLineColor(uint value)
    {
        // The current border style and preset settings are passed in with the new colour, and the
        // returned style replaces the stored one whole.
        var newStyle =
            LineStyleConverter.ConvertFrom(DocumentDefaults.VirtualModule.BorderStyle, GetLineStyleSettings(), value);
        DocumentDefaults.VirtualModule.BorderStyle = newStyle;
        SetModified();
    }

    public object GetThicknessPresetId()
    {
        return DocumentDefaults.VirtualModule.BorderStyle.ThicknessPresetId;
    }

    public void SetThicknessPresetId(object value)
    {
        // Only the thickness argument is filled, with null in the other two optional positions;
        // value must be null or a boxed int, or the unboxing cast throws InvalidCastException.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.VirtualModule.BorderStyle,
            GetLineStyleSettings(), null, (int?)value, null);
        DocumentDefaults.VirtualModule.BorderStyle = newStyle;
        SetModified();
    }

    public object GetDashPatternPresetId()
    {
        return DocumentDefaults.VirtualModule.BorderStyle.DashPatternPresetId;
    }

    public void SetDashPatternPresetId(object value)
    {
        // Follows the same pattern as SetThicknessPresetId, but fills only the dash-pattern id.
        var newStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.VirtualModule.BorderStyle,
            GetLineStyleSettings(), null, null, (int?)value);
        DocumentDefaults.VirtualModule.BorderStyle = newStyle;
        SetModified();
    }

    public LineThicknessPreset[] GetLineThicknessPresets()
    {
        return null;
    }
}
