/*
 * Holds the renderer of a drawing item together with an arbitrary tag. Only the constructor sets
 * them.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    public class HitTestResult
    {
        public HitTestResult(IDrawingItemRenderer renderer, object tag)
        {
            DrawingItemRenderer = renderer;
            Tag = tag;
        }

        public IDrawingItemRenderer DrawingItemRenderer { get; private set; }
        public object Tag { get; private set; }
    }
}
