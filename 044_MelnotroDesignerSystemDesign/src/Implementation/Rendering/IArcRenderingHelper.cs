/*
 * Draws an arc with a line style into a drawing context wrapper, given its center, radius and
 * start, middle and end points.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering
{
    public interface IArcRenderingHelper
    {
        void DrawArc(DrawingContextWrapper context, LineStyle lineStyle, Point center, double radius, Point startPoint, Point middlePoint, Point endPoint);
    }
}
