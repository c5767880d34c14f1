using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// The geometry the arc's point strategies share. Angles are in degrees, from 0 up to 360,
    /// counted counter-clockwise from the X axis. Page Y grows upwards (the page control flips it
    /// for the canvas), so the point at an angle is the center plus the radius times (cos, sin), as
    /// the math service's EvaluateCircle gives it.
    /// </summary>
    public static class ArcGeometryHelper
    {
        private const double FullCircle = 360.0;
        private const double Epsilon = 1e-9;

        /// <summary>
        /// The point of the arc's circle at the given angle.
        /// </summary>
        public static Point GetPointByAngle(IArcFigure arc, double angle)
        {
            return GetPointByAngle(arc.CenterPoint, arc.Radius, angle);
        }

        public static Point GetPointByAngle(Point center, double radius, double angle)
        {
            double radians = angle * Math.PI / 180.0;
            return new Point(center.X + radius * Math.Cos(radians), center.Y + radius * Math.Sin(radians));
        }

        /// <summary>
        /// The angle of a point seen from the center; 0 when both are the same point.
        /// </summary>
        public static double GetAngle(Point center, Point point)
        {
            double dx = point.X - center.X;
            double dy = point.Y - center.Y;
            if (Math.Abs(dx) < Epsilon && Math.Abs(dy) < Epsilon)
                return 0;

            return NormalizeAngle(Math.Atan2(dy, dx) * 180.0 / Math.PI);
        }

        public static double NormalizeAngle(double angle)
        {
            double normalized = angle % FullCircle;
            if (normalized < 0)
                normalized += FullCircle;
            // A value a rounding step below 360 is taken as 0.
            return FullCircle - normalized < Epsilon ? 0 : normalized;
        }

        /// <summary>
        /// The counter-clockwise sweep from one angle to another, from 0 up to 360.
        /// </summary>
        public static double CounterClockwiseSweep(double from, double to)
        {
            return NormalizeAngle(to - from);
        }

        /// <summary>
        /// True when the radius draws a circle: neither zero, infinite nor undefined.
        /// </summary>
        public static bool HasCircle(IArcFigure arc)
        {
            return !double.IsNaN(arc.Radius) && !double.IsInfinity(arc.Radius) && arc.Radius > Epsilon;
        }

        /// <summary>
        /// Puts the middle point halfway along the arc from its start to its end angle, in the arc's
        /// direction; equal angles are taken as the full circle.
        /// </summary>
        public static void UpdateMiddlePoint(IArcFigure arc)
        {
            double middleAngle;
            if (arc.IsClockwiseAngle)
            {
                double sweep = CounterClockwiseSweep(arc.EndAngle, arc.StartAngle);
                middleAngle = arc.StartAngle - (sweep == 0 ? FullCircle : sweep) / 2;
            }
            else
            {
                double sweep = CounterClockwiseSweep(arc.StartAngle, arc.EndAngle);
                middleAngle = arc.StartAngle + (sweep == 0 ? FullCircle : sweep) / 2;
            }

            arc.MiddlePoint = GetPointByAngle(arc, NormalizeAngle(middleAngle));
        }

        /// <summary>
        /// Sets the angles from the extreme points seen from the center.
        /// </summary>
        public static void UpdateAngles(IArcFigure arc)
        {
            arc.StartAngle = GetAngle(arc.CenterPoint, arc.ExtremePoint1);
            arc.EndAngle = GetAngle(arc.CenterPoint, arc.ExtremePoint2);
        }

        /// <summary>
        /// Makes the arc the straight segment between its extreme points: an infinite radius, with
        /// the center and the middle point halfway between them. The renderer draws such an arc as
        /// a line.
        /// </summary>
        public static void MakeStraight(IArcFigure arc)
        {
            var halfway = new Point((arc.ExtremePoint1.X + arc.ExtremePoint2.X) / 2, (arc.ExtremePoint1.Y + arc.ExtremePoint2.Y) / 2);
            arc.CenterPoint = halfway;
            arc.MiddlePoint = halfway;
            arc.Radius = double.PositiveInfinity;
        }

        /// <summary>
        /// The center of the circle through three points; null when they are on one line (or two of
        /// them are the same point).
        /// </summary>
        public static Point? GetCircleCenter(Point a, Point b, Point c)
        {
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            if (Math.Abs(d) < Epsilon)
                return null;

            double a2 = a.X * a.X + a.Y * a.Y;
            double b2 = b.X * b.X + b.Y * b.Y;
            double c2 = c.X * c.X + c.Y * c.Y;
            double x = (a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d;
            double y = (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d;
            return new Point(x, y);
        }

        /// <summary>
        /// Fits the arc through its extreme points and the given point, which becomes its middle
        /// point: the circle's center and radius, the angles of the extreme points, and the
        /// direction in which the arc runs from the first extreme point through the given point to
        /// the second. Three points on one line make the arc straight.
        /// </summary>
        public static void FitThroughPoint(IArcFigure arc, Point point)
        {
            var center = GetCircleCenter(arc.ExtremePoint1, point, arc.ExtremePoint2);
            if (!center.HasValue)
            {
                MakeStraight(arc);
                return;
            }

            arc.CenterPoint = center.Value;
            arc.Radius = (point - center.Value).Length;
            arc.MiddlePoint = point;
            UpdateAngles(arc);

            double middleAngle = GetAngle(center.Value, point);
            // Counter-clockwise from the first extreme point, the middle comes before the second
            // extreme point exactly when the arc runs counter-clockwise.
            arc.IsClockwiseAngle = CounterClockwiseSweep(arc.StartAngle, middleAngle) > CounterClockwiseSweep(arc.StartAngle, arc.EndAngle);
        }
    }
}
