// Stand-in for Teigha.Geometry (ODA's Teigha .NET): points, vectors, scales and point
// collections of the drawing database.
using System.Collections.Generic;

namespace Teigha.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double DistanceTo(Point3d other) =>
            System.Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));

        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;

        public static bool operator !=(Point3d a, Point3d b) => !(a == b);

        public override bool Equals(object obj) => obj is Point3d p && p == this;

        public override int GetHashCode() => (X, Y, Z).GetHashCode();
    }

    public struct Point2d
    {
        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double Length => System.Math.Sqrt(X * X + Y * Y + Z * Z);

        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public static Vector3d operator *(Vector3d v, double f) => new Vector3d(v.X * f, v.Y * f, v.Z * f);

        public static Vector3d operator -(Vector3d v) => new Vector3d(-v.X, -v.Y, -v.Z);
    }

    public struct Scale3d
    {
        public Scale3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    public class DoubleCollection : List<double>
    {
    }

    public class Point3dCollection : List<Point3d>
    {
    }

    /// <summary>
    /// A box between two corners.
    /// </summary>
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; }

        public Point3d MaxPoint { get; }

        /// <summary>
        /// Returns a new box and leaves this one unchanged in this stub, unlike Teigha, where
        /// AddExtents returns nothing and widens the extents it is called on.
        /// </summary>
        public Extents3d AddExtents(Extents3d other) => new Extents3d(
            new Point3d(System.Math.Min(MinPoint.X, other.MinPoint.X), System.Math.Min(MinPoint.Y, other.MinPoint.Y), System.Math.Min(MinPoint.Z, other.MinPoint.Z)),
            new Point3d(System.Math.Max(MaxPoint.X, other.MaxPoint.X), System.Math.Max(MaxPoint.Y, other.MaxPoint.Y), System.Math.Max(MaxPoint.Z, other.MaxPoint.Z)));
    }

    /// <summary>
    /// An arc in the XY plane: center, radius and angles (radians, counter-clockwise from X).
    /// </summary>
    public class CircularArc3d
    {
        public CircularArc3d(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; }

        public double Radius { get; }

        public double StartAngle { get; }

        public double EndAngle { get; }

        public Point3d StartPoint => new Point3d(Center.X + Radius * System.Math.Cos(StartAngle), Center.Y + Radius * System.Math.Sin(StartAngle), Center.Z);

        public Point3d EndPoint => new Point3d(Center.X + Radius * System.Math.Cos(EndAngle), Center.Y + Radius * System.Math.Sin(EndAngle), Center.Z);
    }
}
