using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Plane geometry on doubles: points and vectors, segments, lines, rectangles and affine
    /// matrices. Matrices follow the row-vector convention (p' = p * M), so Mul(A, B) applies A
    /// first, then B.
    /// </summary>
    public static partial class RT_Geometry
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TPoint2D
        {
            public double x;
            public double y;

            public static implicit operator TVector2D(TPoint2D p) => new TVector2D { x = p.x, y = p.y };

            public static implicit operator TPoint2D(TVector2D v) => new TPoint2D { x = v.x, y = v.y };
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TVector2D
        {
            public double x;
            public double y;

            public double Length() => Math.Sqrt(x * x + y * y);

            public double LenSqr() => x * x + y * y;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TPoint3D
        {
            public double x;
            public double y;
            public double z;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TVector3D
        {
            public double x;
            public double y;
            public double z;
        }

        /// <summary>
        /// Axis-aligned rectangle between the corners p1 and p2.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRectangle
        {
            public TPoint2D p1;
            public TPoint2D p2;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TSegment2D
        {
            public TPoint2D p1;
            public TPoint2D p2;
        }

        /// <summary>
        /// A direction line (IPolygon.BuildTristrips lays its strips along it). No file of the tree
        /// reads a field of it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TLine2D
        {
        }

        /// <summary>
        /// The line a*x + b*y + c = 0: n is the normal (a, b), p the same value as c.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        public struct TLine2d_NormalForm
        {
            [FieldOffset(0)] public double a;
            [FieldOffset(8)] public double b;
            [FieldOffset(0)] public TVector2D n;
            [FieldOffset(16)] public double c;
            [FieldOffset(16)] public double p;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TCircle
        {
            public TVector2D centre;
            public double radius;
        }

        /// <summary>
        /// Affine matrix: p' = (x*m11 + y*m21 + dx, x*m12 + y*m22 + dy).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TMatrix2D
        {
            public double m11;
            public double m12;
            public double m21;
            public double m22;
            public double dx;
            public double dy;
        }

        public static TPoint2D Point2D(double x, double y) => new TPoint2D { x = x, y = y };

        public static TVector2D Vector2D(double x, double y) => new TVector2D { x = x, y = y };

        public static TVector2D Add(TVector2D a, TVector2D b) => Vector2D(a.x + b.x, a.y + b.y);

        public static TVector2D Sub(TVector2D a, TVector2D b) => Vector2D(a.x - b.x, a.y - b.y);

        public static TVector2D Scale(TVector2D v, double factor) => Vector2D(v.x * factor, v.y * factor);

        public static double DotProduct(TVector2D a, TVector2D b) => a.x * b.x + a.y * b.y;

        /// <summary>
        /// The z of the 3D cross product: positive when b turns counter-clockwise from a.
        /// </summary>
        public static double CrossProduct(TVector2D a, TVector2D b) => a.x * b.y - a.y * b.x;

        /// <summary>
        /// The zero vector stays zero.
        /// </summary>
        public static TVector2D Normalize(TVector2D v)
        {
            var length = v.Length();
            return length == 0 ? v : Scale(v, 1 / length);
        }

        /// <summary>
        /// False for parallel lines, leaving point unchanged.
        /// </summary>
        public static bool IntersectionPoint(TLine2d_NormalForm line1, TLine2d_NormalForm line2, ref TVector2D point)
        {
            var det = CrossProduct(line1.n, line2.n);
            if (det == 0)
                return false;
            point = Vector2D((line1.n.y * line2.c - line2.n.y * line1.c) / det, (line2.n.x * line1.c - line1.n.x * line2.c) / det);
            return true;
        }

        /// <summary>
        /// Whether the rectangles overlap or touch; each may give its corners in any order.
        /// </summary>
        public static bool Intersect(TRectangle a, TRectangle b)
        {
            return Math.Max(Math.Min(a.p1.x, a.p2.x), Math.Min(b.p1.x, b.p2.x)) <= Math.Min(Math.Max(a.p1.x, a.p2.x), Math.Max(b.p1.x, b.p2.x))
                && Math.Max(Math.Min(a.p1.y, a.p2.y), Math.Min(b.p1.y, b.p2.y)) <= Math.Min(Math.Max(a.p1.y, a.p2.y), Math.Max(b.p1.y, b.p2.y));
        }

        public static TMatrix2D Matrix2DTranslate(TVector2D offset) =>
            new TMatrix2D { m11 = 1, m22 = 1, dx = offset.x, dy = offset.y };

        /// <summary>
        /// Counter-clockwise by angle radians about the origin.
        /// </summary>
        public static TMatrix2D Matrix2DRotate(double angle)
        {
            double sin = Math.Sin(angle), cos = Math.Cos(angle);
            return new TMatrix2D { m11 = cos, m12 = sin, m21 = -sin, m22 = cos };
        }

        /// <summary>
        /// Counter-clockwise by angle radians about (x, y).
        /// </summary>
        public static TMatrix2D Matrix2DRotateAboutPoint(double angle, double x, double y) =>
            Mul(Mul(Matrix2DTranslate(Vector2D(-x, -y)), Matrix2DRotate(angle)), Matrix2DTranslate(Vector2D(x, y)));

        /// <summary>
        /// The matrix that applies a, then b.
        /// </summary>
        public static TMatrix2D Mul(TMatrix2D a, TMatrix2D b) => new TMatrix2D
        {
            m11 = a.m11 * b.m11 + a.m12 * b.m21,
            m12 = a.m11 * b.m12 + a.m12 * b.m22,
            m21 = a.m21 * b.m11 + a.m22 * b.m21,
            m22 = a.m21 * b.m12 + a.m22 * b.m22,
            dx = a.dx * b.m11 + a.dy * b.m21 + b.dx,
            dy = a.dx * b.m12 + a.dy * b.m22 + b.dy,
        };

        /// <summary>
        /// The angle in degrees in [0, 360).
        /// </summary>
        public static double NormalizeAngle(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>
        /// Points along an arc about a centre from a start to an end point (clockwise or not),
        /// so that no chord strays from the arc by more than the tolerance; the end points are
        /// included when asked.
        /// </summary>
        public static System.Collections.Generic.List<TPoint2D> GetArcApproximatedPoints(TPoint2D center, TPoint2D start, TPoint2D end, bool clockwise, double tolerance, bool includeEnds)
        {
            var result = new System.Collections.Generic.List<TPoint2D>();
            double radius = Math.Sqrt((start.x - center.x) * (start.x - center.x) + (start.y - center.y) * (start.y - center.y));
            double a1 = Math.Atan2(start.y - center.y, start.x - center.x);
            double a2 = Math.Atan2(end.y - center.y, end.x - center.x);
            double sweep = clockwise ? a1 - a2 : a2 - a1;
            if (sweep <= 0)
                sweep += 2 * Math.PI;
            double step = radius > tolerance ? 2 * Math.Acos(1 - tolerance / radius) : sweep;
            int count = Math.Max(1, (int)Math.Ceiling(sweep / step));
            if (includeEnds)
                result.Add(start);
            for (int i = 1; i < count; i++)
            {
                double a = a1 + (clockwise ? -1 : 1) * sweep * i / count;
                result.Add(Point2D(center.x + radius * Math.Cos(a), center.y + radius * Math.Sin(a)));
            }
            if (includeEnds)
                result.Add(end);
            return result;
        }
    }
}
