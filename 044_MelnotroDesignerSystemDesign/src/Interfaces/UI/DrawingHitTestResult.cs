using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    // What a hit test of a document view found (the document, the page and its renderer, the item and its renderer,
    // and the point on the page), which no file of the tree held: written from its callers.
    public class DrawingHitTestResult
    {
        public DrawingDocument Document { get; set; }

        public DrawingDocumentPage Page { get; set; }

        public IDrawingPageRenderer PageRenderer { get; set; }

        public DrawingDocumentItem DrawingItem { get; set; }

        public IDrawingItemRenderer DrawingItemRenderer { get; set; }

        public Point PointOnPage { get; set; }
    }
}
