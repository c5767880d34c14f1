/*
 * Supplies the starting look of a module item once CanApply sees the Module type. Apply casts the
 * item, resets its rectangle from this class's Size, and takes the border style and fill colour
 * from the document's Module defaults. MEF exports it as an IDefaultStyleProvider.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using static System.Windows.Media.Colors;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class ModuleDefaults: IDefaultStyleProvider
{
    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        // Throws InvalidCastException unless the item is a ModuleDocumentItem, so pair this call
        // with a successful CanApply.
        var mdi = (ModuleDocumentItem)item;
        // Size is 0 by 0, so new Rect(Size) sits at the origin with zero width and height.
        mdi.Rect = new Rect(Size);
        mdi.LineStyle = defaults.Module.BorderStyle;
        mdi.FillStyle = new FillStyle { Color = defaults.Module.FillStyle };
    }

    public bool CanApply(DrawingDocumentItemType type) =>
        type == DrawingDocumentItemType.Module;

    public Size Size { get; } = new(0, 0);

    public LineStyle LineStyle { get; } = new() { Color = RenderingDefaults.DefaultGeometryColor, ThicknessPresetId = 2, DashPatternPresetId = 0 };

    public FillStyle FillStyle { get; } = new()
    {
        Color = Color.FromRgb(146, 205, 220)
    };
}
