// The drawing designer's own horizontal text alignment, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }
}
