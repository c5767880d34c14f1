/*
 * Immutable arc record: the bounding box and tag go to the GraphObjectBox base with no text
 * attached, while end points, centre, radius, line width and turning direction are fixed once in
 * the constructor.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class Arc : GraphObjectBox
    {
        public Arc(Point lowerPoint, Point upperPoint, Point startPoint, Point endPoint, double centerX, double centerY, double radius, int lineWidth, bool clockWise, uint tagData) : base(lowerPoint, upperPoint, null, tagData)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            CenterX = centerX;
            CenterY = centerY;
            Radius = radius;
            LineWidth = lineWidth;
            ClockWise = clockWise;
        }

        public Point StartPoint { get; }
        public Point EndPoint { get; }
        public double CenterX { get; }
        public double CenterY { get; }
        public double Radius { get; }
        public int LineWidth { get; }
        public bool ClockWise { get; }
    }
}
