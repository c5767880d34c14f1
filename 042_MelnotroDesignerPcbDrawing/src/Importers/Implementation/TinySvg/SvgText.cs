/*
 * Writes one text element: WriteStart opens it at Location with alignment and font attributes plus
 * a space-preservation check on Text, WriteContent writes the string and WriteEnd closes the
 * element. The line and fill styles it inherits are written by SvgPrimitive's attribute step.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg
{
    public class SvgText : SvgPrimitive
    {
        public string Text { get; }
        public Point Location { get; }
        public Contracts.HorizontalAlignment HorizontalAlignment { get; }
        public SvgFontStyle Font { get; }

        public SvgText(SvgDocument document, string text, Point location, Contracts.HorizontalAlignment horizontalAlignment, SvgFontStyle font, string id = null)
            : base(document, id)
        {
            Text = text;
            Location = location;
            HorizontalAlignment = horizontalAlignment;
            Font = font;
        }

        protected override void WriteStart(Svg.SvgWriter writer)
        {
            writer.WriteStartText(Location)
                .WriteAttributeTextStyle(HorizontalAlignment)
                .WriteAttributeFont(Font)
                .EnsureSpacesPreserved(Text);
        }

        protected override void WriteContent(Svg.SvgWriter writer)
        {
            writer.WriteText(Text);
        }

        protected override void WriteEnd(Svg.SvgWriter writer)
        {
            writer.CloseElement();
        }
    }
}
