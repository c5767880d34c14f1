// The drawing designer's own kinds of drawing items, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum DrawingDocumentItemType
    {
        LineDocumentItem,
        CircleDocumentItem,
        ArcDocumentItem,
        TextDocumentItem,
        RegionDocumentItem,
    }
}
