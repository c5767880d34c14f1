// The snap a callout's anchor was bound to and the renderer of its item, which no file of the tree held: written from its callers.
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts
{
    public class DrawingSnapBindingResult
    {
        public DrawingSnapPrimitive Snap { get; set; }

        public IDrawingItemRenderer TargetRenderer { get; set; }
    }
}
