/*
 * Groups the sizes, margin and colours for open-end markers, in a normal form and an accepting
 * form drawn in Lime. Each value is fixed at construction. The normal fill and line share one
 * colour through a static field.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using static Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers.MeasurementUnitsHelper;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;

public class OpenEndDefaults
{
    private static readonly Color FillColor = Color.FromRgb(227,108,9);

    public FillStyle FillStyle { get; } = new()
    {
        Color = FillColor
    };

    public LineStyle LineStyle { get; } = new() { Color = FillColor, Thickness = 1.1338582677165354 };

    public FillStyle AcceptingFillStyle { get; } = new()
    {
        Color = Colors.Lime
    };

    public LineStyle AcceptingLineStyle { get; } = new() { Color = Colors.Lime, Thickness = 1.1338582677165354 };

    public Size Size { get; } = new(10, 10);

    /// <summary>
    /// The accepting marker is 12 by 12, two units larger each way than the normal 10 by 10.
    /// </summary>
    public Size AcceptingSize { get; } = new(12, 12);

    public double Marging { get; } = 3.7;
}
