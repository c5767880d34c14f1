// The drawing designer's own vertical text alignment, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom,
    }
}
