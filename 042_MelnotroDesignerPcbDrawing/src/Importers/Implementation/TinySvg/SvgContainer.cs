/*
 * Base for SVG elements that hold other elements; writing a container writes every child in list
 * order between its own start and end, so list order is output order.
 */
using System.Collections.Generic;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public abstract class SvgContainer : SvgElement
{
    public List<SvgElement> Children { get; }

    protected SvgContainer(SvgDocument document, string id = null) : base(document, id)
    {
        Children = new List<SvgElement>();
    }

    protected override void WriteContent(SvgWriter writer)
    {
        if (Children != null)
        {
            foreach (var child in Children)
            {
                child.WriteTo(writer);
            }
        }
    }
}
