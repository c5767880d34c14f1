/*
 * Wraps another StreamGeometryWrapper and converts each page point to canvas coordinates through
 * the page renderer before forwarding the call. Radii and sizes pass through unchanged, and Draw
 * is forwarded as is.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry
{
    internal class PageCoordsAdapterStreamGeometryWrapper : StreamGeometryWrapper
    {
        public PageCoordsAdapterStreamGeometryWrapper(StreamGeometryWrapper realContext, IDrawingPageRenderer pageRenderer)
        {
            RealContext = realContext;
            PageRenderer = pageRenderer;
        }

        public StreamGeometryWrapper RealContext { get; private set; }
        public IDrawingPageRenderer PageRenderer { get; private set; }

        public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed)
        {
            RealContext.BeginFigure(PageRenderer.PointOnPageToCanvas(startPoint), isFilled, isClosed);
        }

        public override void LineTo(Point point, bool isStroked, bool isSmoothJoin)
        {
            RealContext.LineTo(PageRenderer.PointOnPageToCanvas(point), isStroked, isSmoothJoin);
        }

        public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
        {
            // The sweep direction is inverted before forwarding, so a Clockwise arc given in page
            // coordinates reaches the wrapped context as Counterclockwise, and the reverse.
            RealContext.ArcTo(PageRenderer.PointOnPageToCanvas(point), radius, isLargeArc,
                sweepDirection == SweepDirection.Clockwise ? SweepDirection.Counterclockwise : SweepDirection.Clockwise, isSmoothJoin);
        }

        public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
        {
            RealContext.Draw(lineStyle, fillStyle);
        }

        public override void AddEllipse(Point center, Size radius, bool isFilled)
        {
            // Only the center is converted; the radius size goes through unchanged, as the arc
            // radius does in ArcTo.
            RealContext.AddEllipse(PageRenderer.PointOnPageToCanvas(center), radius, isFilled);
        }
    }
}
