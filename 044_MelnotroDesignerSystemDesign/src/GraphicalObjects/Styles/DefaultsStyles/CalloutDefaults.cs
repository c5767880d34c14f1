/*
 * Gives a new callout its line, font and elbow settings from values held in this provider rather
 * than from the DocumentDefault argument, which Apply never reads; only Callout items are
 * accepted, and Apply casts straight to CalloutDocumentItem.
 */
using System.ComponentModel.Composition;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class CalloutDefaults : IDefaultStyleProvider
{
    /// <summary>
    /// One instance per provider. Apply gives each callout its own copy of this LineStyle, so a change
    /// made through one callout does not show on other callouts or on this default.
    /// </summary>
    public LineStyle LineStyle { get; } = new LineStyle
    {
        Color = Color.FromRgb(192, 0, 0),
        ThicknessPresetId = 1,
        DashPatternPresetId = 0
    };

    /// <summary>
    /// It clones on every read, so each callout that receives it gets a separate font style instead
    /// of sharing the rendering default.
    /// </summary>
    public FontStyle FontStyle => RenderingDefaults.DefaultFontStyle.Clone();
    public ArrowStyle ArrowStyle => RenderingDefaults.DefaultArrowStyle.Clone();
    /// <summary>
    /// It is recomputed on each read by passing a length of 2 millimetres through the unit helper.
    /// </summary>
    public double ElbowLength => Helpers.MeasurementUnitsHelper.MmsToPoints(2);
    public CalloutElbowPosition ElbowPosition => CalloutElbowPosition.Right;
    public CalloutElbowStyle ElbowStyle => CalloutElbowStyle.ElbowBeforeTag;

    public bool CanApply( DrawingDocumentItemType type )
    {
        return type == DrawingDocumentItemType.Callout;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        var callout = (CalloutDocumentItem)item;
        
        // Only the color and the thickness and dash preset ids are copied into the new instance.
        // Any other setting on the held LineStyle is not carried over and keeps the value a new
        // LineStyle starts with.
        callout.LineStyle = new LineStyle
        {
            Color = LineStyle.Color,
            ThicknessPresetId = LineStyle.ThicknessPresetId,
            DashPatternPresetId = LineStyle.DashPatternPresetId
        };
        callout.FontStyle = FontStyle;
        callout.ElbowStyle = ElbowStyle;
        callout.ElbowLength = ElbowLength;
        callout.ElbowPosition = ElbowPosition;
    }
}
