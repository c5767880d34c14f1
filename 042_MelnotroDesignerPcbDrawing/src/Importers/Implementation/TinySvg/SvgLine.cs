/*
 * A straight line between P1 and P2, written as one line element; stroke and cap style are set
 * through SvgDocumentWriter.WriteLine.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgLine : SvgPrimitive
{
    public Point P1 { get; }
    public Point P2 { get; }

    public SvgLine(SvgDocument document, Point p1, Point p2, string id = null) : base(document, id)
    {
        P1 = p1;
        P2 = p2;
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartLine(P1, P2);
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }
}
