/*
 * An image element with bounds and either an embedded bitmap or an existing image id. Every
 * construction increments the document's ImageCount. The bitmap constructor names its image after
 * the new count, so after one id-referencing image a bitmap gets "image2". Images have no child
 * content.
 */
using System.Drawing;
using System.Windows;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgImage : SvgElement
{
    public Rect Bounds { get; }
    public Bitmap Bitmap { get; }

    public SvgImage(SvgDocument document, Rect rect, Bitmap bitmap, string id = null) : base(document, id)
    {
        Bounds = rect;
        Bitmap = bitmap;
        document.ImageCount++;
        ImageId = $"image{document.ImageCount}";
    }

    public SvgImage(SvgDocument document, Rect rect, string imageId, string id = null) : base(document, id)
    {
        Bounds = rect;
        document.ImageCount++;
        ImageId = imageId;
    }

    protected override void WriteStart(SvgWriter writer)
    {
        writer.WriteStartImage(this);
    }

    protected override void WriteContent(SvgWriter writer)
    {
    }

    protected override void WriteEnd(SvgWriter writer)
    {
        writer.CloseElement();
    }

    public string ImageId { get; }
}
