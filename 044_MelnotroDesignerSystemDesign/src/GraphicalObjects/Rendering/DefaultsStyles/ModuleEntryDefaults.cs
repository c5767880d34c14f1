/*
 * Holds the appearance values for module entries. When CanApply sees the ModuleEntry type, Apply
 * stamps an item's system flag, entry type, line style and fill colour from the document's
 * ModuleEntry defaults. DarkGray line and fill styles sit beside the regular ones, and the
 * open-end marker settings live in a nested OpenEndDefaults instance. MEF exports it as an
 * IDefaultStyleProvider.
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
public class ModuleEntryDefaults : IDefaultStyleProvider
{
    /// <summary>
    /// The horizontal and vertical sizes are the same box turned: 20 by 16 against 16 by 20.
    /// </summary>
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

    public ModuleEntryDefaults()
    {
        // Each ModuleEntryDefaults owns one OpenEndDefaults, set here because the property has no
        // setter.
        OpenEnd = new OpenEndDefaults();
    }

    public OpenEndDefaults OpenEnd { get; }

    public bool CanApply(DrawingDocumentItemType type) => type == DrawingDocumentItemType.ModuleEntry;

    public void Apply(DrawingDocumentItem item, DocumentDefault defaults)
    {
        // Throws InvalidCastException unless the item is a ModuleEntryDocumentItem, so call Apply
        // only after CanApply accepted the type.
        var mei = (ModuleEntryDocumentItem)item;
        // IsSystem is taken from the defaults here, while the virtual entry provider fixes it at
        // false.
        mei.IsSystem = defaults.ModuleEntry.IsSystem;
        mei.EntryType = defaults.ModuleEntry.EntryType;
        mei.LineStyle = defaults.ModuleEntry.LineStyle;
        mei.FillStyle = new FillStyle { Color = defaults.ModuleEntry.FillStyle };
    }
}
