/*
 * Draws page outlines through any drawing context: a thin black frame filled white, or left
 * unfilled when the background is transparent. The single-page overload draws at the origin, while
 * the document overload stacks pages top to bottom.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    public class PcbDrawingSvgPageAppearance
    {
        static readonly LineStyle PageFrameLine = new LineStyle { Color = System.Windows.Media.Colors.Black, Thickness = 0.5 };
        static readonly FillStyle PageBackground = new FillStyle { Color = System.Windows.Media.Colors.White };

        public static void Draw(DrawingContextWrapper context, DrawingDocumentPage page,
            bool transparentBackground = false)
        {
            Draw(context, page, new Point(0, 0), transparentBackground);
        }

        public static void Draw(DrawingContextWrapper context, DrawingDocument document,
            bool transparentBackground = false)
        {
            Point pageOrigin = new Point(0, 0);

            foreach (var page in document.Pages)
            {
                Draw(context, page, pageOrigin, transparentBackground);
                // Each page starts where the previous one's height ends: pages 297 and 210 high
                // start at Y 0 and 297.
                pageOrigin.Y += page.SheetProperties.Size.Height;
            }
        }

        private static void Draw(DrawingContextWrapper context, DrawingDocumentPage page, Point origin, bool transparentBackground)
        {
            var extents = new Rect(origin, page.SheetProperties.Size);
            FillStyle fillStyle = transparentBackground ? null : PageBackground;

            context.DrawRectangle(extents, PageFrameLine, fillStyle);
        }
    }
}
