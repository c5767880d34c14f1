// The drawing designer's own drawing item base, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public abstract class DrawingDocumentItem
    {
        protected DrawingDocumentItem(DrawingDocument document)
        {
            Document = document;
        }

        public DrawingDocument Document { get; }

        public abstract DrawingDocumentItemType ItemType { get; }
    }
}
