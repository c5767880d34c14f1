/*
 * One call that receives the editing surface, a page and a sequence of snap primitives for that
 * page.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    public interface ISnapHighlightingService
    {
        void HighlightSnaps(IDrawingDocumentEditing editing, DrawingDocumentPage page, IEnumerable<DrawingSnapPrimitive> snaps);
    }
}
