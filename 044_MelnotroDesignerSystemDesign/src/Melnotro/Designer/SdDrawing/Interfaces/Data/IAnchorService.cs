// Keeps items at their anchored place when the page's size or margins change, which no file of the tree held: written from its callers.
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data
{
    public interface IAnchorService
    {
        /// <summary>
        /// Moves the item as its anchor asks when the page grows by the size change.
        /// </summary>
        void ApplyAnchorToPrimitive(DrawingDocumentItem item, Vector sizeChange);

        /// <summary>
        /// Moves the item as its anchor asks when the page's top-left and bottom-right margins move.
        /// </summary>
        void ApplyAnchorToPrimitive(DrawingDocumentItem item, Vector topLeftChange, Vector bottomRightChange);
    }
}
