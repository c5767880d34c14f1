using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // A rectangle's renderer, which no file of the tree held: written from its caller (the renderer factory).
    internal class RectangleDrawingItemRenderer : RectangularItemRendererBase<RectangleDocumentItem>
    {
        public RectangleDrawingItemRenderer(RectangleDocumentItem rectangle, IDrawingPageRenderer pageRenderer) : base(rectangle, pageRenderer)
        {
        }

        /// <summary>
        /// The box with the rectangle's line and fill, its line style brought to the document's presets.
        /// </summary>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            Item.ActualizeLineStyle(Item.LineStyle);
            context.DrawRectangle(PageRenderer.RectOnPageToCanvas(Item.Rect), Item.LineStyle, Item.FillStyle);
        }
    }
}
