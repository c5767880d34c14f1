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

    public class Point3dCollection : List<Point3d>
    {
    }
}
