using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SdDrawing.Implementation.Editing
{
    // Shows the snaps an edit would take, which no file of the tree held: written from its callers (the creators
    // highlight the snap under the cursor and clear the highlights with null). Each snap becomes the highlight of
    // its kind (a point, a line, a rectangle through its points, an arc); they replace the page's highlights.
    [Export(typeof(ISnapHighlightingService))]
    public class SnapHighlightingService : ISnapHighlightingService
    {
        public void HighlightSnaps(IDrawingDocumentEditing editing, DrawingDocumentPage page, IEnumerable<DrawingSnapPrimitive> snaps)
        {
            var highlights = snaps.Where(snap => snap != null).Select(ToHighlight).ToArray();
            editing.HighlightedItems = new Dictionary<DrawingDocumentPage, HighlightingPrimitiveData[]> { [page] = highlights };
        }

        private static HighlightingPrimitiveData ToHighlight(DrawingSnapPrimitive snap)
        {
            HighlightingPrimitiveType type;
            switch (snap.SnapType)
            {
                case DrawingSnapType.Line:
                    type = HighlightingPrimitiveType.Line;
                    break;
                case DrawingSnapType.Rectangle:
                    type = HighlightingPrimitiveType.Rectangle;
                    break;
                case DrawingSnapType.Arc:
                    type = HighlightingPrimitiveType.Arc;
                    break;
                default:
                    type = HighlightingPrimitiveType.Point;
                    break;
            }

            return new HighlightingPrimitiveData { PrimitiveType = type, Points = snap.Points, Arc = snap.Arc };
        }
    }
}
