using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Board geometry on doubles in board coordinates: lines, thin arcs and circles given by centre,
    /// radius and angles in degrees (counter-clockwise from the x axis).
    /// </summary>
    public static partial class BaseGeometry
    {
        /// <summary>
        /// A point in board coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct GeoPointType
        {
            public double x;
            public double y;

            /// <summary>
            /// The squared distance to another point.
            /// </summary>
            public double DistQ(GeoPointType p) => (p.x - x) * (p.x - x) + (p.y - y) * (p.y - y);

            public double Dist(GeoPointType p) => Math.Sqrt(DistQ(p));

            /// <summary>
            /// As vectors: the dot and cross products, the unit vector of the same direction (the zero
            /// vector stays zero), sum and difference.
            /// </summary>
            public double Dot(GeoPointType p) => x * p.x + y * p.y;

            public double Cross(GeoPointType p) => x * p.y - y * p.x;

            public GeoPointType Normal()
            {
                var length = Math.Sqrt(x * x + y * y);
                return length == 0 ? this : new GeoPointType { x = x / length, y = y / length };
            }

            public void Swap(ref GeoPointType p)
            {
                var other = p;
                p = this;
                this = other;
            }

            public static GeoPointType operator +(GeoPointType a, GeoPointType b) => new GeoPointType { x = a.x + b.x, y = a.y + b.y };

            public static GeoPointType operator -(GeoPointType a, GeoPointType b) => new GeoPointType { x = a.x - b.x, y = a.y - b.y };

            public static GeoPointType operator *(GeoPointType a, double factor) => new GeoPointType { x = a.x * factor, y = a.y * factor };

            /// <summary>
            /// Points are equal when both coordinates agree within CoordTolerance.
            /// </summary>
            public static bool operator ==(GeoPointType a, GeoPointType b) => CoordEqual(a.x, b.x) && CoordEqual(a.y, b.y);

            public static bool operator !=(GeoPointType a, GeoPointType b) => !(a == b);

            public override bool Equals(object obj) => obj is GeoPointType p && this == p;

            public override int GetHashCode() => 0;

            /// <summary>
            /// As a vector: its length.
            /// </summary>
            public double Length() => Math.Sqrt(x * x + y * y);
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct LineType
        {
            public double x1;
            public double y1;
            public double x2;
            public double y2;

            /// <summary>
            /// The line's ends as points.
            /// </summary>
            public GeoPointType P1 { get => new GeoPointType { x = x1, y = y1 }; set { x1 = value.x; y1 = value.y; } }

            public GeoPointType P2 { get => new GeoPointType { x = x2, y = y2 }; set { x2 = value.x; y2 = value.y; } }
        }

        /// <summary>
        /// An arc of zero width from Angle1 to Angle2 about (Cx, Cy); (Sx, Sy) and (Ex, Ey) are its
        /// start and end points (ArcPnts).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ThinArcType
        {
            public double Cx;
            public double Cy;
            public double Radius;
            public double Angle1;
            public double Angle2;
            public double Sx;
            public double Sy;
            public double Ex;
            public double Ey;
        }

        /// <summary>
        /// A rectangle on doubles (an arc's extent).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RectType
        {
            public double lx;
            public double ly;
            public double hx;
            public double hy;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CircleType
        {
            public double Cx;
            public double Cy;
            public double Radius;
        }

        /// <summary>
        /// The angle in [0, 360).
        /// </summary>
        public static double fnNormalizeAngle(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>
        /// The direction of (x, y) seen from (cx, cy), in degrees in [0, 360); 0 when they coincide.
        /// </summary>
        public static double GetAngleFromPoints(double x, double y, double cx, double cy)
        {
            return fnNormalizeAngle(Math.Atan2(y - cy, x - cx) * 180 / Math.PI);
        }

        /// <summary>
        /// Sets the arc's start and end points from its centre, radius and angles.
        /// </summary>
        public static void ArcPnts(ref ThinArcType arc)
        {
            arc.Sx = arc.Cx + arc.Radius * Math.Cos(arc.Angle1 * Math.PI / 180);
            arc.Sy = arc.Cy + arc.Radius * Math.Sin(arc.Angle1 * Math.PI / 180);
            arc.Ex = arc.Cx + arc.Radius * Math.Cos(arc.Angle2 * Math.PI / 180);
            arc.Ey = arc.Cy + arc.Radius * Math.Sin(arc.Angle2 * Math.PI / 180);
        }

        /// <summary>
        /// Coordinates closer than this are equal; angles closer than AngleTolerance degrees are
        /// equal.
        /// </summary>
        public const double CoordTolerance = 0.5;
        public const double AngleTolerance = 0.001;

        public static bool CoordEqual(double a, double b) => Math.Abs(a - b) < CoordTolerance;

        public static bool AngleEqual(double a, double b)
        {
            var d = Math.Abs(fnNormalizeAngle(a) - fnNormalizeAngle(b));
            return d < AngleTolerance || 360 - d < AngleTolerance;
        }

        public static void NormalizeAngle(ref double angle) => angle = fnNormalizeAngle(angle);

        public static double DegreeCos(double angle) => Math.Cos(angle * Math.PI / 180);

        public static double LineDistance(double x1, double y1, double x2, double y2) => Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

        /// <summary>
        /// The point at an angle (degrees) and radius from a centre, rounded to whole coordinates.
        /// </summary>
        public static void AngleToPoint(double angle, ref int x, ref int y, int cx, int cy, int radius)
        {
            x = (int)Math.Round(cx + radius * Math.Cos(angle * Math.PI / 180));
            y = (int)Math.Round(cy + radius * Math.Sin(angle * Math.PI / 180));
        }

        public static void AngleToPoint(double cx, double cy, double angle, double radius, ref double x, ref double y)
        {
            x = cx + radius * Math.Cos(angle * Math.PI / 180);
            y = cy + radius * Math.Sin(angle * Math.PI / 180);
        }

        /// <summary>
        /// Rotates (x, y) about (cx, cy) by an angle in degrees (counter-clockwise), rounding to
        /// whole coordinates.
        /// </summary>
        public static void RotateCoordsAroundXY(ref int x, ref int y, int cx, int cy, double angle)
        {
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            double dx = x - cx, dy = y - cy;
            x = (int)Math.Round(cx + dx * cos - dy * sin);
            y = (int)Math.Round(cy + dx * sin + dy * cos);
        }

        /// <summary>
        /// Mirrors (x, y) about an axis: the host's TMirrorOperation eHMirror (0) mirrors x about
        /// the vertical line x = axis, eVMirror (1) mirrors y about the line y = axis. (The
        /// operation's enum is the interop part's, which sits above this library.)
        /// </summary>
        public static void MirrorCoords<TMirrorOperation>(ref int x, ref int y, int axis, TMirrorOperation mirrorOperation) where TMirrorOperation : struct, IConvertible
        {
            if (mirrorOperation.ToInt32(null) == 0)
                x = 2 * axis - x;
            else
                y = 2 * axis - y;
        }

        /// <summary>
        /// True when the angle (degrees) lies on the arc, going counter-clockwise from Angle1 to
        /// Angle2; an arc whose angles are equal is a full circle.
        /// </summary>
        public static bool AngleOnArc(ThinArcType arc, double angle)
        {
            double a1 = fnNormalizeAngle(arc.Angle1), a2 = fnNormalizeAngle(arc.Angle2), a = fnNormalizeAngle(angle);
            if (AngleEqual(a1, a2) || AngleEqual(a, a1) || AngleEqual(a, a2))
                return true;
            return a1 <= a2 ? a >= a1 && a <= a2 : a >= a1 || a <= a2;
        }

        /// <summary>
        /// The rectangle an arc covers: its end points and every axis direction it passes.
        /// </summary>
        public static void ArcRectangle(ref ThinArcType arc, ref RectType rect)
        {
            ArcPnts(ref arc);
            rect.lx = Math.Min(arc.Sx, arc.Ex);
            rect.hx = Math.Max(arc.Sx, arc.Ex);
            rect.ly = Math.Min(arc.Sy, arc.Ey);
            rect.hy = Math.Max(arc.Sy, arc.Ey);
            if (AngleOnArc(arc, 0)) rect.hx = arc.Cx + arc.Radius;
            if (AngleOnArc(arc, 90)) rect.hy = arc.Cy + arc.Radius;
            if (AngleOnArc(arc, 180)) rect.lx = arc.Cx - arc.Radius;
            if (AngleOnArc(arc, 270)) rect.ly = arc.Cy - arc.Radius;
        }

        /// <summary>
        /// The crossing of two lines; with segmentsOnly, only a crossing on both segments counts.
        /// Parallel lines do not cross.
        /// </summary>
        public static void LineLineInt(LineType line1, LineType line2, bool segmentsOnly, ref GeoPointType point, ref bool intersects)
        {
            double d1x = line1.x2 - line1.x1, d1y = line1.y2 - line1.y1;
            double d2x = line2.x2 - line2.x1, d2y = line2.y2 - line2.y1;
            double den = d1x * d2y - d1y * d2x;
            intersects = false;
            if (Math.Abs(den) < 1e-12)
                return;
            double t = ((line2.x1 - line1.x1) * d2y - (line2.y1 - line1.y1) * d2x) / den;
            double u = ((line2.x1 - line1.x1) * d1y - (line2.y1 - line1.y1) * d1x) / den;
            const double eps = 1e-9;
            if (segmentsOnly && (t < -eps || t > 1 + eps || u < -eps || u > 1 + eps))
                return;
            point.x = line1.x1 + t * d1x;
            point.y = line1.y1 + t * d1y;
            intersects = true;
        }

        /// <summary>
        /// The crossings (0, 1 or 2) of a circle with a line; with segmentOnly, only those on the
        /// segment.
        /// </summary>
        public static void CircleLineInt(CircleType circle, LineType line, ref int count, ref GeoPointType p1, ref GeoPointType p2, bool segmentOnly)
        {
            double dx = line.x2 - line.x1, dy = line.y2 - line.y1;
            double fx = line.x1 - circle.Cx, fy = line.y1 - circle.Cy;
            double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - circle.Radius * circle.Radius;
            count = 0;
            if (a < 1e-12)
                return;
            double disc = b * b - 4 * a * c;
            if (disc < 0)
                return;
            double root = Math.Sqrt(disc);
            foreach (var t in disc == 0 ? new[] { -b / (2 * a) } : new[] { (-b - root) / (2 * a), (-b + root) / (2 * a) })
            {
                if (segmentOnly && (t < -1e-9 || t > 1 + 1e-9))
                    continue;
                var p = new GeoPointType { x = line.x1 + t * dx, y = line.y1 + t * dy };
                if (count == 0) p1 = p; else p2 = p;
                count++;
            }
        }

        /// <summary>
        /// The crossings (0, 1 or 2) of two circles; none for equal centres.
        /// </summary>
        public static void CircleCircleInt(CircleType c1, CircleType c2, ref GeoPointType p1, ref GeoPointType p2, ref int count)
        {
            double d = LineDistance(c1.Cx, c1.Cy, c2.Cx, c2.Cy);
            count = 0;
            if (d < 1e-12 || d > c1.Radius + c2.Radius || d < Math.Abs(c1.Radius - c2.Radius))
                return;
            double a = (c1.Radius * c1.Radius - c2.Radius * c2.Radius + d * d) / (2 * d);
            double h = Math.Sqrt(Math.Max(0, c1.Radius * c1.Radius - a * a));
            double mx = c1.Cx + a * (c2.Cx - c1.Cx) / d, my = c1.Cy + a * (c2.Cy - c1.Cy) / d;
            p1 = new GeoPointType { x = mx + h * (c2.Cy - c1.Cy) / d, y = my - h * (c2.Cx - c1.Cx) / d };
            p2 = new GeoPointType { x = mx - h * (c2.Cy - c1.Cy) / d, y = my + h * (c2.Cx - c1.Cx) / d };
            count = h < 1e-9 ? 1 : 2;
        }

        private static void KeepOnArc(ThinArcType arc, ref GeoPointType p1, ref GeoPointType p2, ref int count)
        {
            var found = new System.Collections.Generic.List<GeoPointType>();
            if (count > 0 && AngleOnArc(arc, GetAngleFromPoints(p1.x, p1.y, arc.Cx, arc.Cy))) found.Add(p1);
            if (count > 1 && AngleOnArc(arc, GetAngleFromPoints(p2.x, p2.y, arc.Cx, arc.Cy))) found.Add(p2);
            count = found.Count;
            if (count > 0) p1 = found[0];
            if (count > 1) p2 = found[1];
        }

        /// <summary>
        /// The crossings of an arc with a segment.
        /// </summary>
        public static void IntArcLine(ThinArcType arc, LineType line, ref GeoPointType p1, ref GeoPointType p2, ref int count)
        {
            CircleLineInt(new CircleType { Cx = arc.Cx, Cy = arc.Cy, Radius = arc.Radius }, line, ref count, ref p1, ref p2, true);
            KeepOnArc(arc, ref p1, ref p2, ref count);
        }

        /// <summary>
        /// The crossings of two arcs; none when their rectangles do not meet.
        /// </summary>
        public static void IntArcs(ThinArcType arc1, ThinArcType arc2, RectType rect1, RectType rect2, ref GeoPointType p1, ref GeoPointType p2, ref int count)
        {
            count = 0;
            if (rect1.hx < rect2.lx || rect2.hx < rect1.lx || rect1.hy < rect2.ly || rect2.hy < rect1.ly)
                return;
            CircleCircleInt(new CircleType { Cx = arc1.Cx, Cy = arc1.Cy, Radius = arc1.Radius }, new CircleType { Cx = arc2.Cx, Cy = arc2.Cy, Radius = arc2.Radius }, ref p1, ref p2, ref count);
            KeepOnArc(arc1, ref p1, ref p2, ref count);
            KeepOnArc(arc2, ref p1, ref p2, ref count);
        }
    }
}
