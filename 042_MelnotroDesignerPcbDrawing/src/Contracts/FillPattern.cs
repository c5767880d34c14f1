// The drawing designer's own fill patterns, which no file of the tree held: written from their callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum FillPattern
    {
        Solid,
        Diagonal,
        CrossHatch,
    }
}
