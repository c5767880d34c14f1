// Stand-in for OccProxy.OCCGeomCurve (part 267): a straight line between two points, its parameter
// running from 0 at the first to 1 at the second.
namespace OccProxy
{
    public class OCCGeomCurve
    {
        public enum GeomCurveType
        {
            Geom_Line,
            Geom_Circle,
            Geom_Ellipse,
            Geom_Hyperbola,
            Geom_Parabola,
            Geom_BezierCurve,
            Geom_BSplineCurve,
            Geom_OtherCurve
        }

        private readonly double x1, y1, x2, y2;

        internal OCCGeomCurve(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        public GeomCurveType GetCurveType() => GeomCurveType.Geom_Line;

        public double FirstParameter() => 0.0;

        public double LastParameter() => 1.0;

        public Point3D GetPoint(double u) => new Point3D(x1 + (x2 - x1) * u, y1 + (y2 - y1) * u);
    }
}
