/*
 * Plain value records, filled by the stream geometry wrapper while a path is recorded: a straight
 * segment by its two end points, and an ellipse by center, radii and fill flag.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    public struct LineInfo
    {
        public Point P1;

        public Point P2;

        public LineInfo(Point p1, Point p2)
        {
            P1 = p1;
            P2 = p2;
        }
    }

    public struct EllipseInfo
    {
        public Point Center;

        public Size Radius;

        public bool IsFilled;

        public EllipseInfo(Point center, Size radius, bool isFilled)
        {
            Center = center;
            Radius = radius;
            IsFilled = isFilled;
        }
    }
}
