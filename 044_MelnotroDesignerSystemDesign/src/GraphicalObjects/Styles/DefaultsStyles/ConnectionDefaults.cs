/*
 * Styles connection points, connections and connection groups from the document's per-kind
 * connection defaults. Apply switches on the item's type, and GetConnectionByType maps the
 * connection kind to the defaults' wire, cable, harness or direct settings. Each case takes a
 * clone of that line style before adjusting it. The thickness and spacing values below all come
 * from the unit helper applied to mil lengths.
 */
using System.ComponentModel.Composition;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class ConnectionDefaults : IDefaultStyleProvider
{
    /// <summary>
    /// The field is static, so it is set before any instance initializer runs and the properties
    /// below can read it during construction.
    /// </summary>
    private static double defaultLineThickness = MeasurementUnitsHelper.MilsToPoints(20);
    public double JunctionSize { get; } = MeasurementUnitsHelper.MilsToPoints(40);
    public double DirectionLineThickness { get; } = defaultLineThickness;
    public double DefaultLineThickness { get; } = defaultLineThickness;
    /// <summary>
    /// It is converted from 4 mils, against the 20 used for lines. ConnectionPoint styling applies
    /// it to the glyph outline.
    /// </summary>
    public double DefaultPointGlyphLineThickness { get; } = MeasurementUnitsHelper.MilsToPoints(4);
    public double DefaultSelectionAreaThickness { get; } = MeasurementUnitsHelper.MilsToPoints(90);
    public double DefaultVisualPointTolerance { get; } = MeasurementUnitsHelper.MilsToPoints(10);
    public double DefaultCollisionBoundMargin { get; } = MeasurementUnitsHelper.MilsToPoints(10);

    public LineStyle DirectLineStyle { get; } = new LineStyle
    {
        Color = Color.FromRgb(47, 90, 142),
        DashPattern = RenderingDefaults.LineStyle.DashPatternPresetDashed.DashPattern,
        ThicknessPresetId = null,
        Thickness = defaultLineThickness
    };

    public LineStyle WireLineStyle { get; } = new LineStyle
    {
        Color = RenderingDefaults.DefaultGeometryColor,
        ThicknessPresetId = null,
        Thickness = defaultLineThickness
    };

    public LineStyle HarnessLineStyle { get; } = new LineStyle
    {
        Color = Color.FromRgb(0, 22, 50),
        ThicknessPresetId = null,
        Thickness = defaultLineThickness
    };

    public bool CanApply( DrawingDocumentItemType type )
    {
        return type == DrawingDocumentItemType.ConnectionPoint
               || type == DrawingDocumentItemType.Connection
               || type == DrawingDocumentItemType.ConnectionGroup;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        // Item types other than the three that CanApply accepts match no case and are left
        // unchanged.
        switch (item.ItemType)
        {
            case DrawingDocumentItemType.Connection:
                {
                    var connection = (ConnectionDocumentItem)item;
                    // The style is cloned so each connection gets its own object instead of
                    // sharing the defaults' instance.
                    connection.LineStyle = GetConnectionByType(connection.ConnectionType, defaults).LineStyle.Clone();
                    break;
                }
            case DrawingDocumentItemType.ConnectionPoint:
                {
                    var connection = (ConnectionPointDocumentItem)item;
                    // The clone matters here because the next two lines make the point glyph solid
                    // and thin. Without the clone, they would change the document default that
                    // connections of this kind also use.
                    connection.LineStyle = GetConnectionByType(connection.ConnectionType, defaults).LineStyle.Clone();
                    connection.LineStyle.DashPattern = null;
                    connection.LineStyle.Thickness = DefaultPointGlyphLineThickness;
                    break;
                }
            case DrawingDocumentItemType.ConnectionGroup:
                {
                    var connection = (ConnectionGroupDrawingDocumentItem)item;
                    connection.LineStyle = GetConnectionByType(connection.ConnectionType, defaults).LineStyle.Clone();
                    // A group keeps the kind's color and dash pattern but is drawn at the
                    // direction-line thickness.
                    connection.LineStyle.Thickness = DirectionLineThickness;
                    break;
                }
        }
    }

    private IPrimitiveDefaultConnection GetConnectionByType( TSdConnectionType connectionType, DocumentDefault defaults )
    {
        // For example, sdctWireGroup falls through to sdctWire and gets WireConnection, and any
        // kind not listed gets DirectConnection.
        switch (connectionType)
        {
            case TSdConnectionType.sdctWire:
            case TSdConnectionType.sdctWireGroup:
                return defaults.WireConnection;
            case TSdConnectionType.sdctCable:
                return defaults.CableConnection;
            case TSdConnectionType.sdctHarness:
                return defaults.HarnessConnection;
            default:
                return defaults.DirectConnection;
        }
    }
}
