/*
 * Supplies a new arc's starting centre, radius and angles from this provider and takes its line
 * style from the document defaults, for both Arc and Arc3 items, with Apply assuming the item is
 * an ArcDocumentItem.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Point = System.Windows.Point;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class ArcDefaults : IDefaultStyleProvider
{
    /// <summary>
    /// A new default Point is built on each read, so the centre starts at the origin (0, 0).
    /// </summary>
    public Point CenterPoint => new Point();

    public LineStyle LineStyle => new LineStyle
    {
        Color = RenderingDefaults.DefaultGeometryColor,
        ThicknessPresetId = 1,
        DashPatternPresetId = 0
    };

    public double Radius => MeasurementUnitsHelper.MmsToPoints(0.01);
    public double StartAngle => 0;
    public double EndAngle => 90;

    public bool CanApply( DrawingDocumentItemType type )
    {
        return type == DrawingDocumentItemType.Arc || type == DrawingDocumentItemType.Arc3;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        // This is a direct cast, so an item of another class throws InvalidCastException here
        // rather than being skipped.
        var arc = (ArcDocumentItem)item;
        arc.CenterPoint = CenterPoint;
        arc.Radius = Radius;
        arc.StartAngle = StartAngle;
        arc.EndAngle = EndAngle;
        // Geometry comes from this provider, but the line style comes from the per-document
        // defaults passed in, so document settings decide how a new arc's outline is drawn.
        arc.LineStyle = defaults.Arc.LineStyle;
    }
}
