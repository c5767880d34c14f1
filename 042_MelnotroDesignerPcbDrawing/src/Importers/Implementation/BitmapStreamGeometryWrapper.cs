// The drawing designer's own path geometry of the bitmap context, which no file of the tree held:
// written from its callers in this part (a WPF path of figures and ellipses, drawn with a style).
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    public class BitmapStreamGeometryWrapper : StreamGeometryWrapper
    {
        private readonly BitmapDrawingContextWrapper owner;
        private readonly GeometryGroup group = new GeometryGroup();
        private PathFigure figure;

        public BitmapStreamGeometryWrapper(BitmapDrawingContextWrapper owner)
        {
            this.owner = owner;
        }

        internal Geometry Geometry => group;

        public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed, double startPointZ = 0)
        {
            figure = new PathFigure { StartPoint = startPoint, IsFilled = isFilled, IsClosed = isClosed };
            group.Children.Add(new PathGeometry(new[] { figure }));
        }

        public override void LineTo(Point point, bool isStroked, bool isSmoothJoin, double pointZ = 0)
        {
            figure.Segments.Add(new LineSegment(point, isStroked) { IsSmoothJoin = isSmoothJoin });
        }

        public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
        {
            figure.Segments.Add(new ArcSegment(point, new Size(radius, radius), 0, isLargeArc, sweepDirection, true) { IsSmoothJoin = isSmoothJoin });
        }

        public override void AddEllipse(Point center, Size radius, bool isFilled)
        {
            group.Children.Add(new EllipseGeometry(center, radius.Width, radius.Height));
        }

        public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
        {
            owner.Context.DrawGeometry(BitmapDrawingContextWrapper.BrushOf(fillStyle), BitmapDrawingContextWrapper.PenOf(lineStyle), group);
        }
    }
}
