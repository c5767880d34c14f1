using Melnotro.GeometryMaker;
using PdfSharp.Drawing;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // Where a drawing is rendered: one of the WPF, PDF and geometry-maker contexts, which no file of the tree held:
    // written from its callers.
    public class RenderingContext
    {
        public System.Windows.Media.DrawingContext WpfDrawingContext { get; set; }

        public XGraphics PdfDrawingContext { get; set; }

        public IGeometryGroupContext GeometryContext { get; set; }
    }
}
