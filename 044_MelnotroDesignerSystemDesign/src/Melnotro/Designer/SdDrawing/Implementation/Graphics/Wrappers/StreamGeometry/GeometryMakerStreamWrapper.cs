/*
 * Records figure commands as a flat list of move, line and arc nodes, keeping ellipses in a
 * separate list, and turns them into output for the geometry context when Draw is called.
 * BeginFigure, LineTo and ArcTo append nodes and update shared state: start point, last point, a
 * running point count and the fill and close flags of the current figure. Draw adds a closing line
 * if needed and emits at most one PathGeometryItem holding every node. It then fills and strokes
 * each ellipse through separate context calls.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry
{
    public class GeometryMakerStreamWrapper : StreamGeometryWrapper
    {
        /// <summary>
        /// Holds the nodes of every figure begun on this instance and is passed whole to the single
        /// PathGeometryItem built in Draw.
        /// </summary>
        private readonly List<PathNodeInfo> pathNodes = new List<PathNodeInfo>();
        private readonly List<EllipseInfo> ellipses = new List<EllipseInfo>();

        private readonly IGeometryGroupContext context;
        private Point? startPoint;
        private Point? lastPoint;
        /// <summary>
        /// Counts points across all figures, not per figure; Draw uses it to decide whether the
        /// path is worth emitting.
        /// </summary>
        private int pointCount;
        private bool isClosed;
        private bool isFilled;

        public GeometryMakerStreamWrapper(IGeometryGroupContext context)
        {
            this.context = context;
        }

        public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed)
        {
            // Runs before the fields are overwritten, so it closes the previous figure using that
            // figure's own start point and closed flag; moved below the assignments it would close
            // the new figure onto its own start.
            Close();
            this.startPoint = startPoint;
            lastPoint = startPoint;
            this.isFilled = isFilled;
            this.isClosed = isClosed;

            PathMove(startPoint);
            pointCount++;
        }

        public override void LineTo(Point point, bool isStroked, bool isSmoothJoin)
        {
            PathLine(point);

            lastPoint = point;
            pointCount++;
        }

        public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
        {
            PathArc(point, radius, isLargeArc, sweepDirection == SweepDirection.Clockwise);

            lastPoint = point;
            // An arc counts as two points, so BeginFigure followed by one ArcTo reaches 3 and
            // passes the threshold in Draw.
            pointCount += 2;
        }

        public override void AddEllipse(Point center, Size radius, bool isFilled)
        {
            ellipses.Add(new EllipseInfo(center, radius, isFilled));
        }

        public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
        {
            // Closes the last figure, which no later BeginFigure will close.
            Close();

            PenInfo pen = lineStyle != null ? DrawingContext.GeometryMakerDrawing.GetPen(lineStyle) : null;

            // For example, BeginFigure plus one LineTo gives 2, so that path is emitted only when
            // the pen exists and its colour alpha is non-zero.
            if (pointCount > 2 || IsLineVisible(pen))
            {
                // The fill flag of the last figure begun decides the fill for the whole path.
                FillStyle fill = isFilled ? fillStyle : null;
                BrushInfo brush = fill != null ? DrawingContext.GeometryMakerDrawing.GetBrush(fill) : null;

                PathGeometryItem item = new PathGeometryItem(pathNodes, pen, brush, context.WorldTransform);
                context.AddItem(item);
            }

            // Ellipses are handled whether or not the path passed the test above, each filled with
            // the shared fillStyle if its own flag is set and stroked with the same pen.
            foreach (EllipseInfo ellipse in ellipses)
            {
                FillStyle fill = ellipse.IsFilled ? fillStyle : null;
                if (fill != null)
                {
                    BrushInfo brush = DrawingContext.GeometryMakerDrawing.GetBrush(fill);
                    context.FillEllipse(brush, ellipse.Center.X, ellipse.Center.Y, ellipse.Radius.Width, ellipse.Radius.Height);
                }

                if (pen != null)
                {
                    context.DrawEllipse(pen, ellipse.Center.X, ellipse.Center.Y, ellipse.Radius.Width, ellipse.Radius.Height);
                }
            }
        }

        private void Close()
        {
            // A last point exists only after BeginFigure, so nothing is added before the first
            // figure.
            if (isClosed && startPoint.HasValue && lastPoint.HasValue)
            {
                PathLine(startPoint.Value);
            }
        }

        private void PathMove(Point point)
        {
            PathNodeInfo info = PathNodeInfo.MoveTo(point);
            pathNodes.Add(info);
        }

        private void PathLine(Point point)
        {
            PathNodeInfo info = PathNodeInfo.LineTo(point);
            pathNodes.Add(info);
        }

        private void PathArc(Point end, double radius, bool largeArc, bool sweep)
        {
            PathNodeInfo info = PathNodeInfo.ArcTo(end, radius, largeArc, sweep);
            pathNodes.Add(info);
        }

        private bool IsLineVisible(PenInfo pen)
        {
            // A pen with alpha 0 is fully transparent and counts as invisible.
            return pen != null && pen.Color.A != 0;
        }

        private struct EllipseInfo
        {
            public readonly Point Center;
            public readonly Size Radius;
            public readonly bool IsFilled;

            public EllipseInfo(Point center, Size radius, bool isFilled)
            {
                Center = center;
                Radius = radius;
                IsFilled = isFilled;
            }
        }
    }
}
