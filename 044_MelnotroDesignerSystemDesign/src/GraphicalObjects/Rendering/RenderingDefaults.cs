/*
 * Holds the shared default values for rendering: unit factors; arrow, font, grid and hatch sizes;
 * colors; line and fill styles; brushes and a pen; and one defaults object per item kind. Static
 * readonly initializers run in textual order, all before the static constructor body builds the
 * per-kind defaults objects. Each readonly field holds one shared instance, so changing a property
 * on it changes it for every user.
 */
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;

public static class RenderingDefaults
{
    /// <summary>
    /// Multiplying millimetres by this factor gives pixels: 10 mm is about 37.8 px.
    /// </summary>
    public const double MmToPx = 3.7795275590551181;
    public const double BorderThickness = 0.6;
    public const double DefaultArrowFullLength = 30;
    public const double DefaultArrowLength = 12;
    public const double DefaultArrowWidth = 5;
    public const FillPattern DefaultBrushFillPattern = FillPattern.Solid;
    public const double DefaultBrushHatchLineThickness = 0.37795275590551181;
    public const double DefaultBrushHatchRotation = 0;
    public const double DefaultBrushHatchSpacing = 5;
    public const double DefaultDocumentFontSize = 14;
    public const string DefaultFontFamily = "Times New Roman";
    public const double DefaultFontSize = 14;
    public const double DefaultLineSelectionSpan = 0;
    public const string DefaultZoneFontFamily = "Century Gothic";
    public const double PenLineJoinMilterLimit = 10.0;
    /// <summary>
    /// Computed once, at type initialization, from 100 mils through the helper.
    /// </summary>
    public static readonly double DefaultGridSize = MeasurementUnitsHelper.MilsToPoints(100);
    public const double SelectedLineWidth = 1.1338582677165354;
    public static readonly Color DefaultBrushHatchBackColor = Colors.White;
    public static readonly Color DefaultFontColor = Colors.Black;

    /// <summary>
    /// Must stay declared above DefaultLineStyle: initializers run in textual order, so a later
    /// declaration would still hold the default Color when DefaultLineStyle reads it.
    /// </summary>
    public static readonly Color DefaultGeometryColor =
        Color.FromRgb(112, 48, 160);

    public static readonly LineStyle DefaultLineStyle =
        new()
        {
            Color = DefaultGeometryColor,
            Thickness = SelectedLineWidth
        };

    public static readonly FillStyle DefaultFillStyle =
        new()
        {
            Color = Color.FromRgb(146, 205, 220),
        };

    public static readonly FillStyle TransparentFill =
        new()
        {
            Color = Colors.Transparent
        };

    public static readonly Color DefaultObjectSelectedFillColor = Colors.LawnGreen;

    public static readonly Pen TransparentLinePen =
        new(new SolidColorBrush() { Color = Colors.Transparent }, SelectedLineWidth);

    public static readonly Brush TransparentBrush =
        new SolidColorBrush() { Color = Colors.Transparent };

    public static readonly LineStyle PageBorderLineStyle =
        new()
        {
            Color = Colors.Black,
            Thickness = BorderThickness,
        };

    public static readonly FillStyle SelectionSpanFillStyle =
        new FillStyle()
        {
            Color = Colors.Transparent,
        };

    public static readonly LineStyle SelectionSpanLineStyle =
        new LineStyle()
        {
            Color = Colors.Transparent,
            Thickness = 0.0,
        };

    public static readonly FontStyle DefaultFontStyle =
        new()
        {
            FamilyName = DefaultFontFamily,
            Size = DefaultFontSize,
            Color = DefaultFontColor,
        };

    public static readonly FillStyle DefaultConnectionPointFillStyle =
        new()
        {
            Color = Colors.Blue
        };

    /// <summary>
    /// Alpha 0x32 is 50 of 255, which gives a faint red; the valid-position fill below is the same
    /// shade in green.
    /// </summary>
    public static readonly FillStyle DefaultInvalidPositionFillStyle =
        new()
        {
            Color = Color.FromArgb(0x32, 0xff, 0x00, 0x00),
        };

    public static readonly LineStyle DefaultInvalidPositionLineStyle =
        new()
        {
            Color = Colors.Transparent,
        };

    public static readonly FillStyle DefaultValidPositionFillStyle =
        new()
        {
            Color = Color.FromArgb(0x32, 0x00, 0xff, 0x00),
        };

    public static readonly LineStyle DefaultValidPositionLineStyle =
        new()
        {
            Color = Colors.Transparent,
        };

    /// <summary>
    /// An alpha of 1 of 255 is almost invisible yet not equal to Colors.Transparent; the fill style
    /// below uses the same color.
    /// </summary>
    public static readonly LineStyle DefaultTransparentLineStyle =
        new()
        {
            Color = Color.FromArgb(0x01, 0xff, 0xff, 0xff),
            Thickness = 0,
        };

    public static readonly FillStyle DefaultTransparentFillStyle =
        new()
        {
            Color = Color.FromArgb(0x01, 0xff, 0xff, 0xff),
        };

    /// <summary>
    /// The per-kind defaults objects are assigned once in the static constructor and exposed
    /// through get-only properties.
    /// </summary>
    public static DefaultsStyles.LineStyleDefaults LineStyle { get; }
    public static DefaultsStyles.ModuleDefaults Module { get; }
    public static DefaultsStyles.ModuleEntryDefaults ModuleEntry { get; }
    public static ConnectionDefaults Connection { get; }
    public static DefaultsStyles.FunctionalBlockDefaults FunctionalBlock { get; }
    public static LinkedPropertyDefaults LinkedProperty { get; }
    public static CircleDefaults Circle { get; }
    public static RectangleDefaults Rectangle { get; }
    public static ArcDefaults Arc { get; }
    public static RegionDefaults Region { get; }
    public static LineDefaults Line { get; }
    public static PictureDefaults Picture { get; }
    public static TextDefaults Text { get; }
    public static NoteDefaults Note { get; }
    public static PowerPortDefaults PowerPort { get; }
    public static CommentDefaults Comment { get; }
    public static VirtualModuleDefaults VirtualModule { get; }
    public static VirtualModuleEntryDefaults VirtualModuleEntry { get; }

    /// <summary>
    /// FullLength is 30 × 0.8 = 24.
    /// </summary>
    public static readonly ArrowStyle DefaultArrowStyle =
        new()
        {
            FullLength = DefaultArrowFullLength * 0.8,
            Length = 12.47244094488189,
            Width = 4.1574803149606305,
            HeadStyle = ArrowHeadStyle.FilledArrow,
        };

    /// <summary>
    /// Runs after every field initializer above, so each defaults object built here sees those
    /// colors and styles already set. The order of these assignments matters only if one defaults
    /// class reads another's property.
    /// </summary>
    static RenderingDefaults()
    {
        ModuleEntry = new ModuleEntryDefaults();
        Module = new ModuleDefaults();
        LineStyle = new LineStyleDefaults();
        Connection = new ConnectionDefaults();
        FunctionalBlock = new DefaultsStyles.FunctionalBlockDefaults();
        LinkedProperty = new LinkedPropertyDefaults();
        PowerPort = new PowerPortDefaults();
        Circle = new CircleDefaults();
        Rectangle = new RectangleDefaults();
        Line = new LineDefaults();
        Picture = new PictureDefaults();
        Text = new TextDefaults();
        Note = new NoteDefaults();
        Arc = new ArcDefaults();
        Region = new RegionDefaults();
        Comment = new CommentDefaults();
        VirtualModule = new VirtualModuleDefaults();
        VirtualModuleEntry = new VirtualModuleEntryDefaults();
    }
}
