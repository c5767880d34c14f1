// The drawing designer's own colour conversion, which no file of the tree held: written from its
// callers in this part (the DXF and SVG writers take a WPF colour as a System.Drawing one).
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public static class WpfColorExtension
    {
        public static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color) =>
            System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
