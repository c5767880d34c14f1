// The drawing designer's own stream geometry base, which no file of the tree held: written from its
// callers in this part (a path of figures made of lines and arcs, and ellipses, drawn with a style).
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public abstract class StreamGeometryWrapper
    {
        public abstract void BeginFigure(Point startPoint, bool isFilled, bool isClosed, double startPointZ = 0);

        public abstract void LineTo(Point point, bool isStroked, bool isSmoothJoin, double pointZ = 0);

        public abstract void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin);

        public abstract void AddEllipse(Point center, Size radius, bool isFilled);

        public abstract void Draw(LineStyle lineStyle, FillStyle fillStyle);
    }
}
