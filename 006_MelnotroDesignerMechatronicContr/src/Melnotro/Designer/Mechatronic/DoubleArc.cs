/*
 * An immutable arc held in double precision. Each constructor turns its inputs into
 * ImmutablePoints and then computes the centre through ArcUtils.ComputeArcCenter. From that centre
 * it derives the start and end angles through ComputeAngleByCenterAndPoint, once, at construction.
 * Radius keeps the value passed in even when the chord is too long for it; IsRadiusTooSmall
 * reports that case.
 */
namespace Melnotro.Designer.Mechatronic
{
    using Melnotro.Designer.Mechatronic.Contracts;

    public class DoubleArc
    {
        /// <summary>
        /// Built only through Create inside the assembly; default(ImmutablePoint) is (0,0).
        /// </summary>
        public struct ImmutablePoint
        {
            internal static double DistanceBetweenPoints(ImmutablePoint p1, ImmutablePoint p2)
            {
                return MathUtilities.GetDistanceBetweenPoints(p1.X, p1.Y, p2.X, p2.Y);
            }

            public static ImmutablePoint operator -(ImmutablePoint left, ImmutablePoint right)
            {
                return new ImmutablePoint(left.X - right.X, left.Y - right.Y);
            }

            internal static ImmutablePoint Create(double x, double y)
            {
                return new ImmutablePoint(x, y);
            }

            private ImmutablePoint(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; }
            public double Y { get; }
        }

        public DoubleArc(double startX, double startY,
                         double endX, double endY,
                         double radius, bool isLargeArc, bool clockwise)
            : this(ImmutablePoint.Create(startX, startY), ImmutablePoint.Create(endX, endY),
                   radius, isLargeArc, clockwise) { }

        public DoubleArc(BoardPoint startPoint, BoardPoint endPoint, double radius, bool isLargeArc, bool clockwise)
            : this(ImmutablePoint.Create(startPoint.X, startPoint.Y), ImmutablePoint.Create(endPoint.X, endPoint.Y),
                   radius, isLargeArc, clockwise) { }

        /// <summary>
        /// The centre has to be set before the angles, because both angles are measured around it.
        /// </summary>
        private DoubleArc(ImmutablePoint startPoint, ImmutablePoint endPoint,
                          double radius, bool isLargeArc, bool clockwise)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Radius = radius;
            IsLargeArc = isLargeArc;
            Clockwise = clockwise;

            double centerX, centerY;
            ArcUtils.ComputeArcCenter(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, Radius, IsLargeArc, Clockwise,
                out centerX, out centerY);
            Center = ImmutablePoint.Create(centerX, centerY);
            StartAngle = ArcUtils.ComputeAngleByCenterAndPoint(Center.X, Center.Y, StartPoint.X, StartPoint.Y);
            EndAngle = ArcUtils.ComputeAngleByCenterAndPoint(Center.X, Center.Y, EndPoint.X, EndPoint.Y);
        }

        public ImmutablePoint Center { get; }
        public double Radius { get; }

        public double StartAngle { get; }
        public double EndAngle { get; }

        public ImmutablePoint StartPoint { get; }
        public ImmutablePoint EndPoint { get; }

        public bool Clockwise { get; }
        public bool IsLargeArc { get; }

        public bool IsRadiusTooSmall
        {
            // The comparison is strict, so a chord exactly equal to the diameter does not count as
            // too small. Example: endpoints 10 apart with radius 4 give true, and the centre lies
            // on the chord midpoint.
            get { return ImmutablePoint.DistanceBetweenPoints(StartPoint, EndPoint) > Radius * 2; }
        }
    }
}
