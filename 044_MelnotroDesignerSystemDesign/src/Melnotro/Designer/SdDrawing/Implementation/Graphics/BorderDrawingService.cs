using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics
{
    // The reference borders of notes' elements and callouts' tags, which no file of the tree held: written from its
    // callers (the note and callout renderers, drawing in page coordinates, Y upwards). The border fills the square
    // of the given size below and right of its top-left corner: a square, the circle in it, or the triangle standing on
    // its bottom edge with its apex at the middle of the top one; none draws nothing.
    [Export(typeof(IBorderDrawingService))]
    public class BorderDrawingService : IBorderDrawingService
    {
        private static readonly Glyph<ReferenceBorderStyle> Triangle = new(Frozen(Geometry.Parse("M 0.5,0 L 1,1 L 0,1 Z")));

        public void DrawBorder(DrawingContextWrapper context, ReferenceBorderStyle borderStyle, Point position, double size, LineStyle lineStyle, FillStyle fillStyle)
        {
            var square = new Rect(position.X, position.Y - size, size, size);
            switch (borderStyle)
            {
                case ReferenceBorderStyle.Square:
                    context.DrawRectangle(square, lineStyle, fillStyle);
                    break;
                case ReferenceBorderStyle.Circle:
                    context.DrawRoundedRectangle(square, new Size(size / 2, size / 2), lineStyle, fillStyle);
                    break;
                case ReferenceBorderStyle.Triangle:
                    // The glyph is drawn with a copy of the line style.
                    context.DrawGlyph(square, Triangle, lineStyle?.Clone(), fillStyle);
                    break;
            }
        }

        private static Geometry Frozen(Geometry geometry)
        {
            geometry.Freeze();
            return geometry;
        }
    }
}
