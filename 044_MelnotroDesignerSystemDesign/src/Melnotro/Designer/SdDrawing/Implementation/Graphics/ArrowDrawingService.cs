/*
 * Draws an arrow in two calls: DrawArrowLine strokes the shaft, and DrawArrowHead adds the head at
 * the end point. The head is sized from the arrow style and drawn with the line style's colour.
 * The filled shapes go through DrawPolygon, which builds a closed StreamGeometryWrapper figure
 * using the composition service that MEF imports.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics
{
    // Arrows of leaders (callouts, the arrow styles' previews), which no file of the tree held: written from its
    // callers. The line runs from the start to the end; the head sits at the end, pointing away from the start, its
    // length along the line and its width across it, in the style the arrow style names.
    [Export(typeof(IArrowDrawingService))]
    public class ArrowDrawingService : IArrowDrawingService
    {
        [Import]
        private IComponentCompositionService componentCompositionService;

        /// <summary>
        /// Only the line style shapes the shaft; the arrow style plays no part here.
        /// </summary>
        public void DrawArrowLine(DrawingContextWrapper context, ArrowStyle arrowStyle, Point startPoint, Point endPoint, LineStyle lineStyle)
        {
            context.DrawLine(startPoint, endPoint, lineStyle);
        }

        public void DrawArrowHead(DrawingContextWrapper context, ArrowStyle arrowStyle, Point startPoint, Point endPoint, LineStyle lineStyle)
        {
            Vector direction = endPoint - startPoint;
            // A null style, a None head, or equal start and end points draw nothing. The
            // zero-length check must come before Normalize, which would otherwise give NaN
            // components.
            if (arrowStyle == null || arrowStyle.HeadStyle == ArrowHeadStyle.None || direction.Length == 0)
                return;

            direction.Normalize();
            var across = new Vector(-direction.Y, direction.X);
            // Example: start (0,0), end (10,0), Length 4 and Width 2 give direction (1,0), across
            // (0,1), base centre (6,0), left (6,1) and right (6,-1).
            Point baseCenter = endPoint - direction * arrowStyle.Length;
            Point left = baseCenter + across * (arrowStyle.Width / 2);
            Point right = baseCenter - across * (arrowStyle.Width / 2);
            // lineStyle must not be null here. Hollow heads are filled white rather than left
            // empty, so they cover whatever lies beneath them.
            var solid = new FillStyle { Color = lineStyle.Color };
            var hollow = new FillStyle { Color = System.Windows.Media.Colors.White };
            double radius = arrowStyle.Width / 2;
            // The circle is centred on the end point with diameter Width, so half of it lies past
            // the line's end. A corner radius of half the side turns the square into that circle.
            var circle = new Rect(endPoint.X - radius, endPoint.Y - radius, 2 * radius, 2 * radius);

            switch (arrowStyle.HeadStyle)
            {
                case ArrowHeadStyle.FilledArrow:
                case ArrowHeadStyle.GostArrow:
                    DrawPolygon(context, lineStyle, solid, endPoint, left, right);
                    break;
                case ArrowHeadStyle.HollowArrow:
                    DrawPolygon(context, lineStyle, hollow, endPoint, left, right);
                    break;
                case ArrowHeadStyle.FilledArrowTopOnly:
                    // The half heads fill the triangle between the tip, one side point and the
                    // base centre.
                    DrawPolygon(context, lineStyle, solid, endPoint, left, baseCenter);
                    break;
                case ArrowHeadStyle.FilledArrowBottomOnly:
                    DrawPolygon(context, lineStyle, solid, endPoint, right, baseCenter);
                    break;
                case ArrowHeadStyle.OpenArrow:
                    context.DrawLine(left, endPoint, lineStyle);
                    context.DrawLine(right, endPoint, lineStyle);
                    break;
                case ArrowHeadStyle.FilledCircle:
                    context.DrawRoundedRectangle(circle, new Size(radius, radius), lineStyle, solid);
                    break;
                case ArrowHeadStyle.HollowCircle:
                    context.DrawRoundedRectangle(circle, new Size(radius, radius), lineStyle, hollow);
                    break;
                case ArrowHeadStyle.Slash:
                    // A stroke across the end, turned 45 degrees from the line.
                    Vector slash = (direction + across) * (arrowStyle.Width / 2);
                    context.DrawLine(endPoint - slash, endPoint + slash, lineStyle);
                    break;
            }
        }

        private void DrawPolygon(DrawingContextWrapper context, LineStyle lineStyle, FillStyle fillStyle, params Point[] points)
        {
            var geometry = StreamGeometryWrapper.Create(context, componentCompositionService);
            // points[0] opens the figure, and each later point adds one edge. With three points
            // this gives a triangle.
            geometry.BeginFigure(points[0], true, true);
            for (int i = 1; i < points.Length; i++)
                geometry.LineTo(points[i], true, false);
            geometry.Draw(lineStyle, fillStyle);
        }
    }
}
