/*
 * Writes a rectangle element for a rect and corner radius; the radius attribute appears only when
 * either part is nonzero, so square corners carry no extra attribute, and WriteEnd closes the
 * element.
 */
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg
{
    public class SvgRectangle : SvgPrimitive
    {
        public Rect Rect { get; }
        public Size Radius { get; }

        public SvgRectangle(SvgDocument document, Rect rect, Size radius, string id = null)
            : base(document, id)
        {
            Rect = rect;
            Radius = radius;
        }

        protected override void WriteStart(Svg.SvgWriter writer)
        {
            writer.WriteStartRectangle(Rect);
            if (Radius.Width != 0 || Radius.Height != 0)
                writer.WriteAttributeRadius(Radius);
        }

        protected override void WriteEnd(Svg.SvgWriter writer)
        {
            writer.CloseElement();
        }
    }
}
