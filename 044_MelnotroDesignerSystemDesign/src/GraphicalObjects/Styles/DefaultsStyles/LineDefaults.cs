/*
 * Styles a new line item by assigning the document's line default; it accepts only Line items and
 * casts straight to LineDocumentItem.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class LineDefaults : IDefaultStyleProvider
{
    public LineStyle LineStyle => RenderingDefaults.DefaultLineStyle.Clone();

    public bool CanApply( DrawingDocumentItemType type )
    {
        return type == DrawingDocumentItemType.Line;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        var line = (LineDocumentItem)item;
        // The style is taken from the per-document defaults passed in, so document settings, not
        // RenderingDefaults, decide a new line's style.
        line.LineStyle = defaults.Line.LineStyle;
    }
}
