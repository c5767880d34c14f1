// The drawing designer's own colour conversion, which no file of the tree held: written from its
// callers in this part (the DXF writer gives the drawing library a true colour).
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public static class DrawingColorExtension
    {
        public static Teigha.Colors.Color ToColor(this System.Drawing.Color color) => Teigha.Colors.Color.FromColor(color);
    }
}
