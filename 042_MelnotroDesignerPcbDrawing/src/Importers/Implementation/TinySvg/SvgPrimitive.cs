/*
 * Base for SVG shapes and text that carry line, cap and fill styles; after the base element
 * attributes it writes those styles, and it writes no content of its own.
 */
using Melnotro.Designer.PcbDrawing.Contracts;
using System;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg
{
    public abstract class SvgPrimitive : SvgElement
    {
        public LineStyle LineStyle { get; set; }
        public Svg.SvgLineCapStyle? LineCapStyle { get; set; }
        public FillStyle FillStyle { get; set; }

        protected SvgPrimitive(SvgDocument document, string id = null)
            : base(document, id)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
        }

        protected override void WriteAttributes(Svg.SvgWriter writer)
        {
            base.WriteAttributes(writer);
            WriteStyle(writer);
        }
        protected override void WriteContent(Svg.SvgWriter writer)
        {
        }

        protected void WriteStyle(Svg.SvgWriter writer)
        {
            if (LineStyle != null)
                writer.WriteAttributeLineStyle(LineStyle);
            if (LineCapStyle.HasValue)
                writer.WriteAttributeLineCapStyle(LineCapStyle.Value);

            // Solid fills become a direct color, other patterns a reference to a key the document
            // keeps for that fill style. A missing fill is written as an explicit none, since SVG
            // otherwise fills shapes black.
            if (FillStyle != null)
            {
                if (FillStyle.Pattern == FillPattern.Solid)
                {
                    writer.WriteAttributeFill(FillStyle.Color);
                }
                else
                {
                    var fillStyleKey = Document.GetFillStyleKey(FillStyle);
                    writer.WriteAttributeFillStyle(fillStyleKey);
                }
            }
            else
            {
                writer.WriteAttributeFillNone();
            }
        }
    }
}
