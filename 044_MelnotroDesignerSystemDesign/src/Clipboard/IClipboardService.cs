using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Clipboard
{
    /// <summary>
    /// Provides copy, cut and paste functionalities for the cad drawing.
    /// </summary>
    public interface IClipboardService 
    {
        /// <summary>
        /// Checks whether it is possible to paste the drawing document items from the clipboard on the specified page.
        /// </summary>
        /// <param name="drawingDocumentPage">Page to check paste ability for.</param>
        /// <returns>True when it is possible to paste items to the specified page.</returns>
        bool CanPasteFromClipboard(DrawingDocumentPage drawingDocumentPage);

        /// <summary>
        /// Copies the specified drawing document items to the clipboard.
        /// </summary>
        /// <param name="drawingDocumentItems">Drawing document items to ccopy.</param>
        void CopyToClipboard(IEnumerable<DrawingDocumentItem> drawingDocumentItems);

        /// <summary>
        /// Cuts drawing document items to the clipboard.
        /// </summary>
        /// <param name="ui">Ui to delete the drawing item from.</param>
        /// <param name="drawingDocumentItems">Drawing document items to copy.</param>
        void CutToClipboard(IDrawingDocumentUI ui, IEnumerable<DrawingDocumentItem> drawingDocumentItems);

        /// <summary>
        /// Pastes drawing document items from the clipboard to the page.
        /// </summary>
        /// <param name="ui">Ui to paste the drawing items to.</param>
        /// <param name="drawingDocumentPage">Page to paste the drawing items to.</param>
        /// <returns>Drawing document item that were pasted to the page.</returns>
        IEnumerable<DrawingDocumentItem> PasteFromClipboard(IDrawingDocumentUI ui, DrawingDocumentPage drawingDocumentPage);
    }
}
