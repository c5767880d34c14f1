/*
 * Supplies the starting look of a functional block. CanApply accepts only the FunctionalBlock item
 * type, and Apply then copies size, line style and fill colour from the document's FunctionalBlock
 * defaults onto the item. MEF exports it as an IDefaultStyleProvider.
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
public class FunctionalBlockDefaults : IDefaultStyleProvider
{
    public bool CanApply(DrawingDocumentItemType type) => type == DrawingDocumentItemType.FunctionalBlock;

    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        // The cast throws InvalidCastException for any other item type, so Apply must be called
        // only after CanApply returned true.
        var fb = (FunctionalBlockDocumentItem)item;

        fb.Size = defaults.FunctionalBlock.Size;
        fb.LineStyle = defaults.FunctionalBlock.LineStyle;
        // The defaults hold a bare colour, so each call wraps it in a new FillStyle.
        fb.FillStyle = new FillStyle { Color = defaults.FunctionalBlock.FillStyle };
    }

    public Size Size { get; } = new(0, 0);

    public LineStyle LineStyle { get; } = new() { Color = RenderingDefaults.DefaultGeometryColor, ThicknessPresetId = 2, DashPatternPresetId = 0 };

    public FillStyle FillStyle { get; } = new()
    {
        Color = Color.FromRgb(128, 255, 128)
    };
}
