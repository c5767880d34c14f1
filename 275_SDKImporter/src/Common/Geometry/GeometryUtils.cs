/*
 * Plane-geometry helpers on doubles and Pt values, with Y growing upward. They cover vector angles
 * and rotation, line and segment intersection, distances, points along or across a segment, and
 * circle-circle intersection. RotatePoint rounds its results to whole offsets, and
 * CoordRect.RotateBy and the vertices' RotateAboutPoint go through it. The segment test builds on
 * the line intersection, and the left/right circle and perpendicular functions each pick one
 * result of a shared two-result method.
 */
using System;

namespace SDKImporter.Common.Geometry
{
    internal static class GeometryUtils
    {
        /// <summary>
        /// Angle of the vector from the origin to (x, y), in degrees within [0, 360). It is the
        /// first-quadrant arctangent plus a quadrant offset; points on an axis take exact values
        /// and the origin gives 0. Example: (-1, 1) gives atan(1) = 45 plus 90, so 135.
        /// </summary>
        public static double CartesianAngle(double x, double y)
        {
            if (x > 0 && y > 0)
            {
                return Math.Atan(y / x) * (180.0 / Math.PI);
            }
            else if (x < 0 && y > 0)
            {
                return Math.Atan(-x / y) * (180.0 / Math.PI) + 90;
            }
            else if (x < 0 && y < 0)
            {
                return Math.Atan(y / x) * (180.0 / Math.PI) + 180;
            }
            else if (x > 0 && y < 0)
            {
                return Math.Atan(-x / y) * (180.0 / Math.PI) + 270;
            }
            else if (x == 0 && y > 0)
            {
                return 90;
            }
            else if (x < 0 && y == 0)
            {
                return 180;
            }
            else if (x == 0 && y < 0)
            {
                return 270;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Turns the point counterclockwise about the center by angle degrees and rounds the
        /// rotated offset with Math.Round. So (1, 0) about the origin by 90 becomes exactly (0, 1),
        /// but fractional offsets are lost.
        /// </summary>
        public static void RotatePoint(double centerX, double centerY, double angle, ref double pointX, ref double pointY)
        {
            double r = EDP.Utils.DegreesToRadians(angle);
            double cos = Math.Cos(r);
            double sin = Math.Sin(r);

            double vX = pointX - centerX;
            double vY = pointY - centerY;
            pointX = centerX + Math.Round(vX * cos - vY * sin);
            pointY = centerY + Math.Round(vX * sin + vY * cos);
        }

        /// <summary>
        /// Lengthens the vector (x, y) by delta along its own direction; for example (3, 4) with
        /// delta 5 gives (6, 8). A zero vector has angle 0, so it moves along +X.
        /// </summary>
        public static void IncVector(double x, double y, double delta, out double newX, out double newY)
        {
            double alfa = EDP.Utils.DegreesToRadians(CartesianAngle(x, y));
            double cos = delta * Math.Cos(alfa);
            double sin = delta * Math.Sin(alfa);
            newX = x + cos;
            newY = y + sin;
        }

        /// <summary>
        /// Intersection of the infinite lines through the two segments, not limited to the
        /// segments. Each segment is first ordered by X. Null comes back when both segments are
        /// vertical or their slopes are equal.
        /// </summary>
        public static Pt GetPossibleIntersectionOfTwoSegments(Pt segment1Begin, Pt segment1End, Pt segment2Begin, Pt segment2End)
        {
            double segment1BeginX = segment1Begin.X;
            double segment1BeginY = segment1Begin.Y;
            double segment1EndX = segment1End.X;
            double segment1EndY = segment1End.Y;
            double segment2BeginX = segment2Begin.X;
            double segment2BeginY = segment2Begin.Y;
            double segment2EndX = segment2End.X;
            double segment2EndY = segment2End.Y;

            if (segment1BeginX > segment1EndX)
            {
                double tmpX = segment1BeginX;
                segment1BeginX = segment1EndX;
                segment1EndX = tmpX;

                double tmpY = segment1BeginY;
                segment1BeginY = segment1EndY;
                segment1EndY = tmpY;
            }
            if (segment2BeginX > segment2EndX)
            {
                double tmpX = segment2BeginX;
                segment2BeginX = segment2EndX;
                segment2EndX = tmpX;

                double tmpY = segment2BeginY;
                segment2BeginY = segment2EndY;
                segment2EndY = tmpY;
            }
            if (segment1BeginX == segment1EndX && segment2BeginX == segment2EndX)
            {
                return null;
            }
            double k;
            double i;
            double x;
            double y;
            // One vertical segment: the result is that segment's X paired with the other line's Y
            // at that X.
            if (segment1BeginX == segment1EndX)
            {
                k = (segment2EndY - segment2BeginY) / (segment2EndX - segment2BeginX);
                i = segment2BeginY - k * segment2BeginX;
                y = segment1BeginX;
                x = k * y + i;
                return new Pt(y, x);
            }
            if (segment2BeginX == segment2EndX)
            {
                double k_ = (segment1EndY - segment1BeginY) / (segment1EndX - segment1BeginX);
                double i_ = segment1BeginY - k_ * segment1BeginX;
                double x_ = segment2BeginX;
                double y_ = k_ * x_ + i_;
                return new Pt(x_, y_);
            }

            double k1 = 0;
            if (segment1BeginX != segment1EndX)
            {
                k1 = (segment1EndY - segment1BeginY) / (segment1EndX - segment1BeginX);
            }
            double k2 = 0;
            if (segment2BeginX != segment2EndX)
            {
                k2 = (segment2EndY - segment2BeginY) / (segment2EndX - segment2BeginX);
            }
            if (k1 == k2)
            {
                return null;
            }
            // Example: (0,0)-(2,2) and (0,2)-(2,0) give slopes 1 and -1 and intercept 0, so x = 2
            // / 2 = 1 and the result is (1, 1).
            double i1 = segment1BeginY - k1 * segment1BeginX;
            x = (segment2BeginY - k2 * segment2BeginX - i1) / (k1 - k2);
            y = k1 * x + i1;

            return new Pt(x, y);
        }

        /// <summary>
        /// Accepts the line intersection only when its X lies inside both segments' X ranges, ends
        /// included; Y is not compared.
        /// </summary>
        public static Pt GetIntersectionOfTwoSegments(Pt segment1Begin, Pt segment1End, Pt segment2Begin, Pt segment2End)
        {
            Pt intersectionPoint = GetPossibleIntersectionOfTwoSegments(segment1Begin, segment1End, segment2Begin, segment2End);
            if (intersectionPoint == null)
            {
                return null;
            }

            double segment1BeginX = segment1Begin.X;
            double segment1EndX = segment1End.X;
            double segment2BeginX = segment2Begin.X;
            double segment2EndX = segment2End.X;
            if (segment1BeginX > segment1EndX)
            {
                double tmpX = segment1BeginX;
                segment1BeginX = segment1EndX;
                segment1EndX = tmpX;
            }
            if (segment2BeginX > segment2EndX)
            {
                double tmpX = segment2BeginX;
                segment2BeginX = segment2EndX;
                segment2EndX = tmpX;
            }

            double x = intersectionPoint.X;

            if ((x >= segment1BeginX && x <= segment1EndX) &&
                (x >= segment2BeginX && x <= segment2EndX))
            {
                return intersectionPoint;
            }

            return null;
        }

        /// <summary>
        /// Math.Round sends halves to the even integer before the conversion.
        /// </summary>
        public static int GetDistanceBetweenPoints(int x1, int y1, int x2, int y2)
        {
            return Convert.ToInt32(Math.Round(GetDistanceBetweenPoints((double)x1, (double)y1, (double)x2, (double)y2)));
        }

        public static double GetDistanceBetweenPoints(double x1, double y1, double x2, double y2)
        {
            double xDist = x2 - x1;
            double yDist = y2 - y1;

            return Math.Sqrt(xDist * xDist + yDist * yDist);
        }

        public static double GetDistanceBetweenPoints(Pt pt1, Pt pt2)
        {
            return GetDistanceBetweenPoints(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        /// <summary>
        /// Point at distanceFromBegin along the direction from segmentBegin to segmentEnd; the
        /// distance may run past the end or be negative. Example: (0,0) to (3,4) at distance 10
        /// gives (6,8). A zero-length segment divides 0 by 0 and yields NaN coordinates.
        /// </summary>
        public static Pt GetPointOnSegment(Pt segmentBegin, Pt segmentEnd, double distanceFromBegin)
        {
            double signX = segmentEnd.X - segmentBegin.X;
            double signY = segmentEnd.Y - segmentBegin.Y;
            double len = Math.Sqrt(signX * signX + signY * signY);

            double cosAlpha = signX / len;
            double sinAlpha = signY / len;
            double newPointFromBeginX = distanceFromBegin * cosAlpha;
            double newPointFromBeginY = distanceFromBegin * sinAlpha;
            double newPointX = segmentBegin.X + newPointFromBeginX;
            double newPointY = segmentBegin.Y + newPointFromBeginY;

            return new Pt(newPointX, newPointY);
        }

        /// <summary>
        /// Ends of a perpendicular of total length perpendicularLength, centered on
        /// perpendicularPoint and crossing the direction from segmentBeginPoint to it. rightPoint
        /// lies a quarter turn counterclockwise of that direction, and leftPoint a quarter turn
        /// clockwise. Example: (0,0) and (2,0) with length 4 give rightPoint (2,2) and leftPoint
        /// (2,-2).
        /// </summary>
        public static void GetPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength, out Pt rightPoint, out Pt leftPoint)
        {
            double signX = perpendicularPoint.X - segmentBeginPoint.X;
            double signY = perpendicularPoint.Y - segmentBeginPoint.Y;
            double len = Math.Sqrt(signX * signX + signY * signY);

            double cosAlpha = signX / len;
            double sinAlpha = signY / len;

            double cosAlphaPerpendicular = cosAlpha;
            double sinAlphaPerpendicular = sinAlpha * (perpendicularLength / 2);
            double cosAlphaPerpendicular_ = cosAlphaPerpendicular * (perpendicularLength / 2);

            rightPoint = new Pt(perpendicularPoint.X - sinAlphaPerpendicular, perpendicularPoint.Y + cosAlphaPerpendicular_);
            leftPoint = new Pt(perpendicularPoint.X + sinAlphaPerpendicular, perpendicularPoint.Y - cosAlphaPerpendicular_);
        }

        public static Pt GetLeftPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength)
        {
            Pt rightPoint;
            Pt leftPoint;
            // Doubling the length puts the returned point perpendicularLength away; (0,0), (2,0)
            // and 1 give (2,1).
            GetPerpendicularInPoint(segmentBeginPoint, perpendicularPoint, perpendicularLength * 2, out rightPoint, out leftPoint);

            return rightPoint;
        }

        public static Pt GetRightPerpendicularInPoint(Pt segmentBeginPoint, Pt perpendicularPoint, double perpendicularLength)
        {
            Pt rightPoint;
            Pt leftPoint;
            // With the same inputs this returns (2,-1).
            GetPerpendicularInPoint(segmentBeginPoint, perpendicularPoint, perpendicularLength * 2, out rightPoint, out leftPoint);

            return leftPoint;
        }

        /// <summary>
        /// Returns how many points the circles share and writes them to first and second.
        /// Coincident centers, or centers farther apart than r1 + r2, give 0 and nulls. a is the
        /// distance from center1 to the chord midpoint (x0, y0), and h is half the chord. Example:
        /// centers (0,0) and (6,0) with radii 5 give a 3 and h 4, so first is (3,-4) and second
        /// (3,4). Centers (0,0) and (4,0) with radii 2 give a = r1, so the count is 1 and first is
        /// (2,0).
        /// </summary>
        public static int GetPossibleIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2, out Pt first, out Pt second)
        {
            double x1 = center1.X;
            double y1 = center1.Y;
            double x2 = center2.X;
            double y2 = center2.Y;

            double d = Math.Sqrt(Math.Pow(Math.Abs(x1 - x2), 2) + Math.Pow(Math.Abs(y1 - y2), 2));
            if ((d == 0) || (d > (r1 + r2)))
            {
                first = null;
                second = null;
                return 0;
            }

            double a = (r1 * r1 - r2 * r2 + d * d) / (2 * d);
            double h = Math.Sqrt(Math.Pow(r1, 2) - Math.Pow(a, 2));
            double x0 = x1 + a * (x2 - x1) / d;
            double y0 = y1 + a * (y2 - y1) / d;

            double x3 = x0 + h * (y2 - y1) / d;
            double y3 = y0 - h * (x2 - x1) / d;

            first = new Pt(x3, y3);

            // Tangency is detected only by exact equality, so near-tangent inputs still return two
            // close points.
            if (a == r1)
            {
                second = null;
                return 1;
            }

            double x4 = x0 - h * (y2 - y1) / d;
            double y4 = y0 + h * (x2 - x1) / d;

            second = new Pt(x4, y4);

            return 2;
        }

        /// <summary>
        /// Returns null when there is no intersection. When the circles are tangent, second is null
        /// and the tangent point in first is returned.
        /// </summary>
        public static Pt GetLeftIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2)
        {
            Pt first;
            Pt second;
            // For the centers (0,0) and (6,0) with radius 5, this gives (3,4).
            var count = GetPossibleIntersectionOfTwoCircles(center1, r1, center2, r2, out first, out second);
            if (count == 0)
            {
                return null;
            }
            return second ?? first;
        }

        public static Pt GetRightIntersectionOfTwoCircles(Pt center1, double r1, Pt center2, double r2)
        {
            Pt first;
            Pt second;
            // Returns first whether one or two points exist; the same example gives (3,-4).
            var count = GetPossibleIntersectionOfTwoCircles(center1, r1, center2, r2, out first, out second);
            if (count == 0)
            {
                return null;
            }
            if (count == 1)
            {
                return first;
            }
            return first;
        }
    }
}
