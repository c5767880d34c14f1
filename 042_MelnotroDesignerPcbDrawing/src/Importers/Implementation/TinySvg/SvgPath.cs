/*
 * A path element whose path data is formatted from its SvgPathGeometry only when it is written.
 * Geometry added after the path joins the tree therefore still appears. HaveSameAttributes
 * compares every written attribute except the geometry and the clip path.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgPath : SvgPrimitive
{
    /// <summary>
    /// Mask, fill, line and cap styles are compared with ==, so the result depends on how those
    /// types define equality.
    /// </summary>
    public static bool HaveSameAttributes(SvgPath path1, SvgPath path2)
    {
        return path1.Id == path2.Id &&
               path1.LayerIndex == path2.LayerIndex &&
               path1.TransformsFormatted == path2.TransformsFormatted &&
               path1.Mask == path2.Mask &&
               path1.FillStyle == path2.FillStyle &&
               path1.LineStyle == path2.LineStyle &&
               path1.LineCapStyle == path2.LineCapStyle;
    }

    public SvgPathGeometry Geometry { get; }

    public SvgPath(SvgDocument document, SvgPathGeometry geometry, string id = null)
        : base(document, id)
    {
        Geometry = geometry;
    }

    protected override void WriteStart(SvgWriter writer)
    {
        var geometryFormatted = Geometry.GetFormatted();
        writer.WriteStartPath(geometryFormatted);
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }
}
