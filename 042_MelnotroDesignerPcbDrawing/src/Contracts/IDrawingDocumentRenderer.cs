// The drawing designer's own document renderer, which the designer hands its parts (it draws a document's items through a
// drawing context): written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IDrawingDocumentRenderer
    {
        DrawingDocument Document { get; }

        /// <summary>
        /// Draws every page of the document.
        /// </summary>
        void RenderToWrapper(DrawingContextWrapper context);

        void RenderToWrapper(DrawingContextWrapper context, DrawingDocumentPage page);
    }
}
