/*
 * An ellipse primitive with a center and radii, written as one ellipse element. Id, transform,
 * layer and the other attributes come from the base classes.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgEllipse : SvgPrimitive
{
    public Point Center { get; }
    public Size Radius { get; }

    public SvgEllipse(SvgDocument document, Point center, Size radius) : base(document, null)
    {
        Center = center;
        Radius = radius;
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartEllipse(Center, Radius);
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }
}
