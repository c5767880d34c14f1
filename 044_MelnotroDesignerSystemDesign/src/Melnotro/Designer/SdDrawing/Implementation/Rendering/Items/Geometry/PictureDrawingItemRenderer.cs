using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // A picture's renderer, which no file of the tree held: written from its caller (the renderer factory).
    internal class PictureDrawingItemRenderer : RectangularItemRendererBase<PictureDocumentItem>
    {
        public PictureDrawingItemRenderer(PictureDocumentItem picture, IDrawingPageRenderer pageRenderer) : base(picture, pageRenderer)
        {
        }

        /// <summary>
        /// The bitmap in the box, turned by its rotation about the box's centre; nothing without a bitmap.
        /// </summary>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            if (Item.Bitmap == null)
                return;

            Rect rectOnCanvas = PageRenderer.RectOnPageToCanvas(Item.Rect);
            bool rotated = Item.Rotation != OrthogonalRotation.Zero;
            if (rotated)
            {
                Point center = rectOnCanvas.Location + 0.5 * (Vector)rectOnCanvas.Size;
                context.PushTransform(new RotateTransform(-RotationHelper.GetViewRotationValue(Item.Rotation), center.X, center.Y));
            }

            context.DrawBitmap(rectOnCanvas, Item.Bitmap);
            if (rotated)
                context.PopTransform();
        }
    }
}
