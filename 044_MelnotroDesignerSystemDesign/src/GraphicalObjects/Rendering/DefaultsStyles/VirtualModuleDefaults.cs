/*
 * Supplies the starting look of a virtual module item. CanApply accepts only the VirtualModule
 * type, and Apply resets the item's rectangle and copies the border style and fill colour from the
 * document's VirtualModule defaults. It matches the module provider except for its own fill
 * colour, and MEF exports it as an IDefaultStyleProvider.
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
public class VirtualModuleDefaults : IDefaultStyleProvider
{
    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        // The cast throws InvalidCastException for items that are not VirtualModuleDocumentItem.
        var vmdi = (VirtualModuleDocumentItem)item;
        // With Size at 0 by 0, the rectangle starts at the origin with no extent.
        vmdi.Rect = new Rect(Size);
        vmdi.LineStyle = defaults.VirtualModule.BorderStyle;
        vmdi.FillStyle = new FillStyle { Color = defaults.VirtualModule.FillStyle };
    }

    public bool CanApply(DrawingDocumentItemType type) =>
        type == DrawingDocumentItemType.VirtualModule;

    public Size Size { get; } = new(0, 0);

    public LineStyle LineStyle { get; } = new() { Color = RenderingDefaults.DefaultGeometryColor, ThicknessPresetId = 2, DashPatternPresetId = 0 };
    
    public FillStyle FillStyle { get; } = new()
    {
        Color = Color.FromRgb(147, 196, 125)
    };
}
