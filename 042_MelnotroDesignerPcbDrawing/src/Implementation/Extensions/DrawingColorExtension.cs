// The drawing designer's own colour conversion, which no file of the tree held: written from its
// callers in this part (the DXF reader turns a drawing's colours into the document's WPF colours).
using WpfColor = System.Windows.Media.Color;

namespace Melnotro.Designer.PcbDrawing.Implementation.Extensions
{
    public static class DrawingColorExtension
    {
        public static WpfColor ToWpfColor(this System.Drawing.Color c) => WpfColor.FromArgb(c.A, c.R, c.G, c.B);
    }
}
