using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // One item an editor works on (the item, its kind, its renderer, the point on the page where a drag started and
    // the editor's own state), which no file of the tree held: written from its callers.
    public class DrawingItemEditingData
    {
        public DrawingDocumentItem Item { get; set; }

        public DrawingDocumentItemType ItemType { get; set; }

        public IDrawingItemRenderer Renderer { get; set; }

        public Point MouseDraggingStartPointOnPage { get; set; }

        /// <summary>
        /// The index of the control point the drag started on.
        /// </summary>
        public int? MouseDraggingControlPointIndex { get; set; }

        public object State { get; set; }
    }
}
