/*
 * Geometry helpers. InterfacedCoordPoint wraps a TCoordPoint that is either copied directly or
 * built from a TPoint2D whose doubles are scaled by 10000 and truncated to int.
 */
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.HealthChecker.Geometry
{
    public class GeometryUtilities
    {
        public const int MinDistanceForMCADInInternalCoords = 300;

        public class InterfacedCoordPoint
        {
            private TCoordPoint point;

            public InterfacedCoordPoint(TCoordPoint point)
            {
                this.point = point;
            }

            public InterfacedCoordPoint(TPoint2D point)
            {
                // Example: X 1.23456 becomes 12345, and -0.00019 becomes -1, because the cast
                // truncates toward zero.
                this.point.x = (int) (point.X * 10000);
                this.point.y = (int) (point.Y * 10000);
            }

            public TCoordPoint Point
            {
                get { return point; }
                set { point = value; }
            }
        }
    }
}
