// The drawing of the reference borders of notes and callouts, which no file of the tree held: written from its callers.
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    public interface IBorderDrawingService
    {
        /// <summary>
        /// Draws the border of the style with its top-left corner at position and the given width and height.
        /// </summary>
        void DrawBorder(DrawingContextWrapper context, ReferenceBorderStyle borderStyle, Point position, double size, LineStyle lineStyle, FillStyle fillStyle);
    }
}
