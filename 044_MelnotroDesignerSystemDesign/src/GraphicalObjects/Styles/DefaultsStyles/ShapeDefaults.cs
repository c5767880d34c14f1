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

/// <summary>
/// A rectangle's factory outline and fill (the engineering defaults start from them). A new
/// rectangle takes the document's rectangle defaults: its outline, and a fill of their colour.
/// </summary>
[Export(typeof(IDefaultStyleProvider))]
public class RectangleDefaults : IDefaultStyleProvider
{
    public LineStyle LineStyle => RenderingDefaults.DefaultLineStyle.Clone();

    public FillStyle FillStyle => RenderingDefaults.DefaultFillStyle.Clone();

    public bool CanApply(DrawingDocumentItemType type)
    {
        return type == DrawingDocumentItemType.Rectangle;
    }

    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        var rectangle = (RectangleDocumentItem)item;
        rectangle.LineStyle = defaults.Rectangle.LineStyle;
        rectangle.FillStyle = new FillStyle { Color = defaults.Rectangle.FillStyle };
    }
}

/// <summary>
/// A region's factory outline and fill. A new region takes the document's region defaults: its
/// outline, and a fill of their colour.
/// </summary>
[Export(typeof(IDefaultStyleProvider))]
public class RegionDefaults : IDefaultStyleProvider
{
    public LineStyle LineStyle => RenderingDefaults.DefaultLineStyle.Clone();

    public FillStyle FillStyle => RenderingDefaults.DefaultFillStyle.Clone();

    public bool CanApply(DrawingDocumentItemType type)
    {
        return type == DrawingDocumentItemType.Region;
    }

    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        var region = (RegionDocumentItem)item;
        region.LineStyle = defaults.Region.LineStyle;
        region.FillStyle = new FillStyle { Color = defaults.Region.FillStyle };
    }
}

/// <summary>
/// A power port's factory line.
/// </summary>
public class PowerPortDefaults
{
    public LineStyle LineStyle => RenderingDefaults.DefaultLineStyle.Clone();
}

/// <summary>
/// A picture keeps its aspect ratio unless the user says otherwise.
/// </summary>
public class PictureDefaults
{
    public bool MaintainAspectRatio => true;
}
