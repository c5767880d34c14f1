/*
 * Styles new circles from the per-document defaults: Apply casts the item to CircleDocumentItem,
 * uses the document's circle line style and wraps the document's circle fill color in a new
 * FillStyle.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class CircleDefaults : IDefaultStyleProvider
{
    public LineStyle LineStyle => RenderingDefaults.DefaultLineStyle.Clone();

    public FillStyle FillStyle => RenderingDefaults.DefaultFillStyle.Clone();

    public bool CanApply( DrawingDocumentItemType type )
    {
        return type == DrawingDocumentItemType.Circle;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        var circle = (CircleDocumentItem)item;
        circle.LineStyle = defaults.Circle.LineStyle;
        // defaults.Circle.FillStyle supplies a color here, so a fresh FillStyle is built around it
        // on each call and no two circles receive the same fill object.
        circle.FillStyle = new FillStyle
        {
            Color = defaults.Circle.FillStyle,
        };
    }
}
