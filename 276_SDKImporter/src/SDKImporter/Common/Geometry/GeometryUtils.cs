/*
 * Plane geometry helpers working on double coordinates and Pt points, with angles in degrees
 * counterclockwise from the positive X axis. The tarc fillet math in LineUtils builds on
 * CartesianAngle, RotatePoint and the distance functions. Intersections are solved through
 * slope-intercept line forms. When there is no single answer they return null, or a count of 0,
 * rather than throwing. CoordRectHelper adds containment and size extensions to PCB.CoordRect.
 */
using System;

using PCB;
using CoordRect = PCB.CoordRect;

using CRLib;
using CRLib.PCB;

namespace SDKImporter.Common.Geometry
{
    static class GeometryUtils
    {
        /// <summary>
        /// Returns the direction of vector (x, y) in [0, 360); the constant converts radians to
        /// degrees. Each quadrant takes the arctangent of a positive ratio and adds 0, 90, 180 or
        /// 270, e.g. (-1, 1) gives atan(1) = 45 plus 90 = 135. The positive X axis and the zero
        /// vector both fall through to 0.
        /// </summary>
        public static double CartesianAngle(double x, double y)
        {
            if (x > 0 && y > 0)
                return Math.Atan(y / x) * 57.29577951308232;
            if (x < 0 && y > 0)
                return Math.Atan(-x / y) * 57.29577951308232 + 90;
            if (x < 0 && y < 0)
                return Math.Atan(y / x) * 57.29577951308232 + 180;
            if (x > 0 && y < 0)
                return Math.Atan(-x / y) * 57.29577951308232 + 270;
            if (x == 0 && y > 0)
                return 90;
            if (x < 0 && y == 0)
                return 180;
            if (x == 0 && y < 0)
                return 270;
            
            return 0;
        }

        /// <summary>
        /// Rotates the point counterclockwise by angle degrees about the center and writes the
        /// result back in place. The offsets are rounded to whole units, so (10, 0) turned 90 about
        /// the origin lands exactly on (0, 10) rather than with a tiny nonzero X.
        /// </summary>
        public static void RotatePoint(double centerX, double centerY, double angle, ref double pointX, ref double pointY)
        {
            double angleRad = global::EDP.Utils.DegreesToRadians(angle);

            double cos = Math.Cos(angleRad);
            double sin = Math.Sin(angleRad);

            double dx = pointX - centerX;
            double dy = pointY - centerY;

            pointX = centerX + Math.Round(dx * cos - dy * sin);
            pointY = centerY + Math.Round(dx * sin + dy * cos);
        }

        /// <summary>
        /// Lengthens vector (x, y) by delta along its own direction while the origin stays fixed:
        /// (3, 4) with delta 5 gives (6, 8). A negative delta shortens it.
        /// </summary>
        public static void IncVector(double x, double y, double delta, out double newX, out double newY)
        {
            double angleRad = global::EDP.Utils.DegreesToRadians(CartesianAngle(x, y));
            double dx = delta * Math.Cos(angleRad);
            double dy = delta * Math.Sin(angleRad);
            newX = x + dx;
            newY = y + dy;
        }

        /// <summary>
        /// Intersects the infinite lines through the two segments, not the segments themselves;
        /// sorting each pair by X leaves its line unchanged. Returns null when both are vertical or
        /// the slopes are equal, which covers parallel and collinear lines alike. For (0,0)-(2,2)
        /// and (0,2)-(2,0): k1 = 1, b1 = 0, k2 = -1, b2 = 2, so x = (2 - 0) / (1 + 1) = 1 and y =
        /// 1.
        /// </summary>
        public static Pt GetPossibleIntersectionOfTwoSegments(Pt segment1Begin, Pt segment1End, Pt segment2Begin, Pt segment2End)
        {
            double x1 = segment1Begin.X;
            double y1 = segment1Begin.Y;
            double x2 = segment1End.X;
            double y2 = segment1End.Y;

            double x3 = segment2Begin.X;
            double y3 = segment2Begin.Y;
            double x4 = segment2End.X;
            double y4 = segment2End.Y;

            // sort points on segment1
            if (x1 > x2)
            {
                double tmp = x1;
                x1 = x2;
                x2 = tmp;
                tmp = y1;
                y1 = y2;
                y2 = tmp;
            }

            // sort points on segment2
            if (x3 > x4)
            {
                double tmp = x3;
                x3 = x4;
                x4 = tmp;
                tmp = y3;
                y3 = y4;
                y4 = tmp;
            }

            // special case: both segments are vertical
            if (x1 == x2 && x3 == x4)
            {
                return null;
            }
            
            // special case: segment1 is vertical
            if (x1 == x2)
            {
                // line 2: y = k2 * x + b2 --> y = (y4 - y3)/(x4 - x3) * x + y3 - ((y4 - y3)/(x4 - x3)) * x3
                double k2 = (y4 - y3) / (x4 - x3);
                double b2 = y3 - k2 * x3;
                double x = x1;
                double y = k2 * x + b2;
                return new Pt(x, y);
            }
            
            // special case: segment2 is vertical
            if (x3 == x4)
            {
                // line 1: y = k1 * x + b1 --> y = (y2 - y1)/(x2 - x1) * x + y1 - ((y2 - y1)/(x2 - x1)) * x1
                double k1 = (y2 - y1) / (x2 - x1);
                double b1 = y1 - k1 * x1;
                double x = x3;
                double y = k1 * x + b1;
                return new Pt(x, y);
            }

            // normal case
            double k1n = 0.0;

            if (x1 != x2)
            {
                // line 1: y = k1 * x + b1 --> y = (y2 - y1)/(x2 - x1) * x + y1 - ((y2 - y1)/(x2 - x1)) * x1
                k1n = (y2 - y1) / (x2 - x1);
            }

            double k2n = 0.0;

            if (x3 != x4)
            {
                // line 2: y = k2 * x + b2 --> y = (y4 - y3)/(x4 - x3) * x + y3 - ((y4 - y3)/(x4 - x3)) * x3
                k2n = (y4 - y3) / (x4 - x3);
            }

            if (k1n == k2n)
            {
                return null;
            }

            double b1n = y1 - k1n * x1;
            double b2n = y3 - k2n * x3;

            double xn = (b2n - b1n) / (k1n - k2n);
            double yn = k1n * xn + b1n;

            return new Pt(xn, yn);
        }

        /// <summary>
        /// Keeps the line intersection only when its X lies within the X range of both segments. Y
        /// is not compared, so for a vertical segment only its X is tested.
        /// </summary>
        public static Pt GetIntersectionOfTwoSegments(Pt segment1Begin, Pt segment1End, Pt segment2Begin, Pt segment2End)
        {
            Pt intersect = GetPossibleIntersectionOfTwoSegments(segment1Begin, segment1End, segment2Begin, segment2End);
            if (intersect is null)
            {
                return null;
            }

            double x1 = segment1Begin.X;
            double x2 = segment1End.X;

            double x3 = segment2Begin.X;
            double x4 = segment2End.X;

            // sort x
            if (x1 > x2)
            {
                double tmp = x1;
                x1 = x2;
                x2 = tmp;
            }

            // sort x
            if (x3 > x4)
            {
                double tmp = x3;
                x3 = x4;
                x4 = tmp;
            }

            double x = intersect.X;

            // if intersect in segment1 and segment2 - OK
            if (x >= x1 && x <= x2 && x >= x3 && x <= x4)
            {
                return intersect;
            }

            return null;
        }

        /// <summary>
        /// Integer overload: computes the double distance and rounds it to the nearest int.
        /// </summary>
        public static int GetDistanceBetweenPoints(int x1, int y1, int x2, int y2)
        {
            return Convert.ToInt32(Math.Round(GetDistanceBetweenPoints((double)x1, (double)y1, (double)x2, (double)y2)));
        }

        public static double GetDistanceBetweenPoints(double x1, double y1, double x2, double y2)
        {
            double dy = y2 - y1;
            double dx = x2 - x1;

            return Math.Sqrt((dx * dx) + (dy * dy));
        }

        public static double GetDistanceBetweenPoints(CRLib.SCH.Pt pt1, CRLib.SCH.Pt pt2)
        {
            return GetDistanceBetweenPoints(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        public static double GetDistanceBetweenPoints(Pt pt1, Pt pt2)
        {
            return GetDistanceBetweenPoints(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        /// <summary>
        /// Walks distanceFromBegin along the unit direction from begin to end; the distance may be
        /// negative or exceed the segment. A zero-length segment makes a zero, so the result is
        /// NaN.
        /// </summary>
        public static Pt GetPointOnSegment(Pt segmentBegin, Pt segmentEnd, double distanceFromBegin)
        {
            double dx = segmentEnd.X - segmentBegin.X;
            double dy = segmentEnd.Y - segmentBegin.Y;
            double a = Math.Sqrt(dx * dx + dy * dy);
            double sinParam = dy / a; // sin alpha
            double cosParam = dx / a; // cos alpha

            double d = distanceFromBegin;

            double xx = d * cosParam;
            double yy = d * sinParam;

            double x = segmentBegin.X + xx;
            double y = segmentBegin.Y + yy;

            Pt pt = new Pt(x, y);

            return pt;
        }

        /// <summary>
        /// Builds two points at distance perpendicularLength / 2 on either side of
        /// perpendicularPoint, perpendicular to the direction from segmentBeginPoint to it.
        /// rightPoint is that direction turned 90 degrees counterclockwise and leftPoint turned
        /// clockwise. For example, begin (0, 0), point (10, 0) and length 4 give rightPoint (10, 2)
        /// and leftPoint (10, -2).
        /// </summary>
        public static void GetPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength, out Pt rightPoint, out Pt leftPoint)
        {
            double dx = perpendicularPoint.X - segmentBeginPoint.X;
            double dy = perpendicularPoint.Y - segmentBeginPoint.Y;
            double a = Math.Sqrt(dx * dx + dy * dy);
            double sinParam = dy / a; // sin alpha
            double cosParam = dx / a; // cos alpha

            // sin(a + 90) = cos a and cos(a + 90) = -sin a; the minus sign is applied where the
            // points are built below.
            double sina90 = cosParam;  // sin (alpha + 90)
            double cosa90 = sinParam;

            double yRight = sina90 * perpendicularLength / 2;
            double xRight = cosa90 * perpendicularLength / 2;

            double xLeft = cosa90 * perpendicularLength / 2;
            double yLeft = sina90 * perpendicularLength / 2;

            rightPoint = new Pt(perpendicularPoint.X - xRight, perpendicularPoint.Y + yRight);
            leftPoint = new Pt(perpendicularPoint.X + xLeft, perpendicularPoint.Y - yLeft);
        }

        /// <summary>
        /// Doubles the length so the returned point lies a full perpendicularLength away. The first
        /// out argument receives the method's rightPoint, so this returns the counterclockwise
        /// side, e.g. (10, 2) for the example above with length 2.
        /// </summary>
        public static Pt GetLeftPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength)
        {
            GetPerpendicularInPoint(segmentBeginPoint, perpendicularPoint, perpendicularLength * 2, out Pt leftPt, out Pt rightPt);

            return leftPt;
        }

        /// <summary>
        /// Returns the method's leftPoint, the clockwise side, a full perpendicularLength away.
        /// </summary>
        public static Pt GetRightPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength)
        {
            GetPerpendicularInPoint(segmentBeginPoint, perpendicularPoint, perpendicularLength * 2, out Pt leftPt, out Pt rightPt);

            return rightPt;
        }

        /// <summary>
        /// Returns how many points the two circles share and sets them. a is the distance from
        /// center1 to the chord's midpoint along the center line, and h is half the chord. Centers
        /// (0, 0) and (6, 0) with radii 5 and 5 give d = 6, a = 3, h = 4, first = (3, -4) and
        /// second = (3, 4). Coincident centers or circles too far apart give 0, and a == r1 means
        /// the circles touch, with only first set.
        /// </summary>
        public static int GetPossibleIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2, out Pt first, out Pt second)
        {
            double x1 = center1.X;
            double y1 = center1.Y;

            double x2 = center2.X;
            double y2 = center2.Y;

            double d = Math.Sqrt(Math.Pow(Math.Abs(x1 - x2), 2) + Math.Pow(Math.Abs(y1 - y2), 2));

            // check if intersection does not exist
            if (d == 0 || d > (r1 + r2))
            {
                first = null;
                second = null;
                return 0;
            }

            double a = ((r1 * r1) - (r2 * r2) + (d * d)) / (2 * d);
            double h = Math.Sqrt(Math.Pow(r1, 2) - Math.Pow(a, 2));

            // intersection points
            double xXx = x1 + (a * (x2 - x1) / d);
            double yYy = y1 + (a * (y2 - y1) / d);

            double x3 = xXx + (h * (y2 - y1) / d);
            double y3 = yYy - (h * (x2 - x1) / d);

            double x0 = xXx - (h * (y2 - y1) / d);
            double y0 = yYy + (h * (x2 - x1) / d);

            first = new Pt(x3, y3);

            if (a == r1)
            {
                second = null;
                return 1;
            }

            second = new Pt(x0, y0);
            return 2;
        }

        /// <summary>
        /// Returns second, or first when the circles only touch, and null when they do not meet; in
        /// the example above this is (3, 4).
        /// </summary>
        public static Pt GetLeftIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2)
        {
            if (GetPossibleIntersectionOfTwoCircles(center1, r1, center2, r2, out Pt first, out Pt second) == 0)
            {
                return null;
            }

            return second ?? first;
        }

        /// <summary>
        /// Returns first whether the circles cross or touch, (3, -4) in the example above, and null
        /// when they do not meet.
        /// </summary>
        public static Pt GetRightIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2)
        {
            int numInt = GetPossibleIntersectionOfTwoCircles(center1, r1, center2, r2, out Pt first, out Pt second);

            if (numInt == 0)
            {
                return null;
            }

            if (numInt == 1)
            {
                return first;
            }

            return first;
        }
    }

    public static class CoordRectHelper
    {
        /// <summary>
        /// True when sourceRect lies inside self or on its edges; the comparisons assume Bottom is
        /// not above Top.
        /// </summary>
        public static bool IsRectOnOrIn(this CoordRect self, CoordRect sourceRect)
        {
            return sourceRect.Left >= self.Left && sourceRect.Bottom >= self.Bottom && sourceRect.Right <= self.Right && sourceRect.Top <= self.Top;
        }

        /// <summary>
        /// Width and Height take the absolute value, so they do not depend on the order of the
        /// edges.
        /// </summary>
        public static int Width(this CoordRect coordRect)
        {
            return Math.Abs(coordRect.Right - coordRect.Left);
        }

        public static int Height(this CoordRect coordRect)
        {
            return Math.Abs(coordRect.Top - coordRect.Bottom);
        }
    }
}
