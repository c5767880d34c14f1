// The drawing of arrows (a line from its start to its end and the head at the end), which no file of the tree held: written from its callers.
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    public interface IArrowDrawingService
    {
        void DrawArrowLine(DrawingContextWrapper context, ArrowStyle arrowStyle, Point startPoint, Point endPoint, LineStyle lineStyle);

        void DrawArrowHead(DrawingContextWrapper context, ArrowStyle arrowStyle, Point startPoint, Point endPoint, LineStyle lineStyle);
    }
}
