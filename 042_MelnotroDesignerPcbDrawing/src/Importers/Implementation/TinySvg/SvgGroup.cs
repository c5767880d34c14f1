/*
 * Represents an SVG group that writes itself as an opened group element, closed again by the
 * matching end call, and can test whether two groups share id, mask and formatted transforms.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg
{
    public class SvgGroup : SvgContainer
    {
        public static bool HaveSameAttributes(SvgGroup n1, SvgGroup n2)
        {
            // The mask must be the very same instance; an equal but separate mask object makes the
            // groups differ.
            return ((((n1.Id == n2.Id) && object.ReferenceEquals(n1.Mask, n2.Mask)) && (n1.TransformsFormatted == n2.TransformsFormatted)));
        }

        public SvgGroup(SvgDocument document, string id = null) : base(document, id)
        {
        }

        protected override void WriteStart(SvgWriter writer)
        {
            writer.WriteStartGroup();
        }

        protected override void WriteEnd(SvgWriter writer)
        {
            // Pairs with the group opened in WriteStart.
            writer.CloseElement();
        }
    }
}
