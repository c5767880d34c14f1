/*
 * An SVG clip-path container whose id is required, because other elements point to it by id; its
 * children are written between a clip-path start tag and a closing tag.
 */
using System;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgClipPath : SvgContainer
{
    public SvgClipPath(SvgDocument document, string id) : base(document, id)
    {
        if (string.IsNullOrWhiteSpace(id))
        {
            throw new ArgumentException("Svg Clip-path element Id cannot be empty.", nameof(id));
        }
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartClipPath();
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }
}
