/*
 * Holds fixed colors, line and fill styles, sizes and a font for drawing comment marks and their
 * callout lines, area frames, highlights and freehand strokes. It implements no provider interface
 * and carries no Export attribute. Each getter-only property is set once per instance.
 */
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Graphics.Styles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

public class CommentDefaults
{
    public LineStyle MarkBorderLine { get; } = new()
    {
        Color = Colors.Black,
        Thickness = 0.7,
    };

    /// <summary>
    /// An alpha of 128 out of 255 makes this line about half transparent. The area frame and the
    /// object highlight use the same color at thickness 4.
    /// </summary>
    public LineStyle CallOutLine { get; } = new()
    {
        Color = Color.FromArgb(128, 100, 149, 237),
        Thickness = 2,
    };

    public LineStyle AreaFrameLine { get; } = new()
    {
        Color = Color.FromArgb(128, 100, 149, 237),
        Thickness = 4,
    };

    public LineStyle ObjectHighlightLine { get; } = new()
    {
        Color = Color.FromArgb(128, 100, 149, 237),
        Thickness = 4,
    };

    public LineStyle FreehandLine { get; } = new()
    {
        Color = Colors.Red,
        Thickness = 2,
    };

    public LineStyle FreehandStillDrawingLine { get; } = new()
    {
        Color = Colors.Red,
        Thickness = 1,
    };

    public FillStyle MarkRegularFill { get; } = new()
    {
        Color = Colors.White,
    };

    /// <summary>
    /// This is the same blue as the translucent lines but fully opaque, which sets the active mark
    /// apart from the white regular fill.
    /// </summary>
    public FillStyle MarkActiveFill { get; } = new()
    {
        Color = Color.FromRgb(100, 149, 237),
    };

    public FillStyle PlacingDotFill { get; } = new()
    {
        Color = Color.FromRgb(100, 149, 237),
    };

    public Color RegularTextColor { get; } = Colors.Black;
    public Color ResolvedTextColor { get; } = Color.FromRgb(125, 125, 125);
    public Color ActiveTextColor { get; } = Colors.White;

    public double PlacingPointerSize { get; } = 8;
    public double ObjectFrameOffset { get; } = 4;
    public FontStyle MarkFont { get; } = new("Times New Roman", 11);
}
