/*
 * Creates a renderer for one drawing item, tied to the page renderer passed in.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    public interface IDrawingItemRendererFactory
    {
        IDrawingItemRenderer CreateRendererForDrawingItem(DrawingDocumentItem item, IDrawingPageRenderer pageRenderer);
    }
}
