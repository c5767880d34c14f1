using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SdDrawing.Interfaces.UI
{
    /// <summary>
    /// Service which provides the management of the <see cref="IDrawingDocumentUI"/>.
    /// </summary>
    public interface IDrawingDocumentUiService
    {
        /// <summary>
        /// Registers the UI of the document.
        /// </summary>
        /// <param name="document">The document for which the UI should be registered.</param>
        /// <param name="ui">The document UI to register.</param>
        void RegisterDrawingDocumentUi(DrawingDocument document, IDrawingDocumentUI ui);
        
        /// <summary>
        /// Unregisters the document UI.
        /// </summary>
        /// <param name="document">The document for which the UI should be unregistered.</param>
        void UnregisterDrawingDocumentUi(DrawingDocument document);
        
        /// <summary>
        /// Gets the document UI.
        /// </summary>
        /// <param name="document">The document for which the UI should be returned.</param>
        /// <returns>The document UI.</returns>
        IDrawingDocumentUI GetDocumentUi(DrawingDocument document);

        /// <summary>
        /// Dispatches a DXP notification to the document's UI.
        /// </summary>
        void PropagateDxpNotification(INotification notification);
    }
}
