using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using DocumentOptions = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocumentOptions;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // A text's renderer, which no file of the tree held: written from its caller (the renderer factory).
    internal class TextDrawingItemRenderer : RectangularItemRendererBase<TextDocumentItem>
    {
        public TextDrawingItemRenderer(TextDocumentItem text, IDrawingPageRenderer pageRenderer) : base(text, pageRenderer)
        {
        }

        /// <summary>
        /// The text from the box's bottom left corner in its colour and font (the document's when it uses that one),
        /// turned by its rotation about the box's centre.
        /// </summary>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            var font = Item.UseDocumentFont || Item.Font == null ? Item.Document?.DocumentOptions?.FontStyle ?? Item.Font : Item.Font;
            if (font == null || string.IsNullOrEmpty(Item.Text))
                return;

            Rect rectOnCanvas = PageRenderer.RectOnPageToCanvas(Item.Rect);
            bool rotated = Item.Rotation != OrthogonalRotation.Zero;
            if (rotated)
            {
                Point center = rectOnCanvas.Location + 0.5 * (Vector)rectOnCanvas.Size;
                context.PushTransform(new RotateTransform(-RotationHelper.GetViewRotationValue(Item.Rotation), center.X, center.Y));
            }

            context.DrawText(Item.Text, rectOnCanvas.BottomLeft, font, Item.Color);
            if (rotated)
                context.PopTransform();
        }

        protected override bool DependsOn(string documentOption) =>
            base.DependsOn(documentOption) || documentOption == nameof(DocumentOptions.FontStyle) && Item.UseDocumentFont;
    }
}
