/*
 * An SVG mask container whose id is required, because elements point to it by id; its children are
 * written between a mask start tag and a closing tag.
 */
using System;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgMask : SvgContainer
{
    public SvgMask(SvgDocument document, string id) : base(document, id)
    {
        if (string.IsNullOrWhiteSpace(id))
        {
            throw new ArgumentException("Svg Mask element Id cannot be empty.", nameof(id));
        }
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartMask();
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }
}
