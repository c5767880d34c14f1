// The drawing designer's own kinds of region outline segments, which no file of the tree held: written from their callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum PolySegmentKind
    {
        Line,
        Arc,
    }
}
