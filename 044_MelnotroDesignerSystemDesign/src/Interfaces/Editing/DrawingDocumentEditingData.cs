using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // What an editor of a drawing document works with: the document's view, the items it edits, how it edits them and
    // the state the caller hands it, which no file of the tree held: written from its callers.
    public class DrawingDocumentEditingData
    {
        public IDrawingDocumentUI UI { get; set; }

        public DrawingItemEditingData[] EditingItems { get; set; }

        public DrawingItemEditingMode EditingMode { get; set; }

        public object State { get; set; }

        /// <summary>
        /// The document of the view.
        /// </summary>
        public DrawingDocument Document => UI?.DrawingDocument;

        public DrawingDocumentOptions DocumentOptions => Document?.DocumentOptions;

        /// <summary>
        /// Whether one of the edited items is of the kind.
        /// </summary>
        public bool HasItemType(DrawingDocumentItemType itemType) =>
            EditingItems != null && EditingItems.Any(item => item.ItemType == itemType);

        /// <summary>
        /// Whether the editing is in one of the modes.
        /// </summary>
        public bool IsEditingMode(params DrawingItemEditingMode[] modes) => modes.Contains(EditingMode);
    }
}
