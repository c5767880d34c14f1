/*
 * Holds the appearance values for virtual module entries and applies document defaults to items of
 * the VirtualModuleEntry type. Its properties match the module entry provider value for value,
 * including its own OpenEndDefaults instance. Apply differs only in how the system flag is set.
 * MEF exports it as an IDefaultStyleProvider.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using static System.Windows.Media.Colors;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;

[Export(typeof(IDefaultStyleProvider))]
public class VirtualModuleEntryDefaults : IDefaultStyleProvider
{
    public Size HorizontalSize { get; } = new(20, 16);

    public Size VerticalSize { get; } = new(16, 20);

    public FontStyle FontStyle { get; } = new()
    {
        FamilyName = "Times New Roman",
        Size = 14,
        Color = Color.FromRgb(128, 0, 0)
    };

    public LineStyle LineStyle { get; } = new() { Color = RenderingDefaults.DefaultGeometryColor, ThicknessPresetId = 0, DashPatternPresetId = 0 };

    public LineStyle InactiveStyle { get; } = new() { Color = DarkGray, ThicknessPresetId = 0, DashPatternPresetId = 0 };

    public FillStyle FillStyle { get; } = new() { Color = RenderingDefaults.DefaultGeometryColor };

    public FillStyle InactiveFillStyle { get; } = new() { Color = DarkGray };

    public Color DesignatorColor { get; } = Color.FromRgb(128, 0, 0);

    public VirtualModuleEntryDefaults()
    {
        // One OpenEndDefaults per provider instance, created at construction since the property is
        // get-only.
        OpenEnd = new OpenEndDefaults();
    }

    public OpenEndDefaults OpenEnd { get; }

    public bool CanApply(DrawingDocumentItemType type) => type == DrawingDocumentItemType.VirtualModuleEntry;

    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        // The item is cast to ModuleEntryDocumentItem, so virtual module entries must be that type
        // or derive from it; otherwise the cast throws InvalidCastException.
        var vmei = (ModuleEntryDocumentItem)item;
        
        // The system flag is not read from the defaults, so every virtual entry starts with
        // IsSystem false. Entry type, line style and fill colour come from the VirtualModuleEntry
        // defaults.
        vmei.IsSystem = false;
        vmei.EntryType = defaults.VirtualModuleEntry.EntryType;
        vmei.LineStyle = defaults.VirtualModuleEntry.LineStyle;
        vmei.FillStyle = new FillStyle { Color = defaults.VirtualModuleEntry.FillStyle };
    }
}
