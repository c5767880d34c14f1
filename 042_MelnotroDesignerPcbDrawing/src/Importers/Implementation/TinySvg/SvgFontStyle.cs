/*
 * Holds a font face, size and decoration flags for one text element; SvgDocumentWriter.WriteText
 * builds it using the document's font cache.
 */
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg
{
    public class SvgFontStyle
    {
        public SvgFontFace FontFace { get; }
        public double Size { get; }
        public FontDecorationFlags Decorations { get; }

        public SvgFontStyle(SvgFontFace fontFace, double size, FontDecorationFlags decorations)
        {
            FontFace = fontFace;
            Size = size;
            Decorations = decorations;
        }
    }
}
