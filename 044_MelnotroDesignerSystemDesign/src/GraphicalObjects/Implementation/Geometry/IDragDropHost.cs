/*
 * Observable point that can host dragged items: it reports acceptance and entry state, handles
 * enter and leave, and begins and ends drops, which can be cancelled.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    public interface IDragDropHost : IObservablePoint
    {
        bool IsVisualAccepted { get; }

        bool IsVisualEntered { get; }

        bool BeginDrop(DrawingDocumentItem item, bool isConnected);

        void EndDrop(DrawingDocumentItem item, bool cancel);

        bool Enter(DrawingDocumentItem item);

        void Leave(DrawingDocumentItem item);
    }
}
