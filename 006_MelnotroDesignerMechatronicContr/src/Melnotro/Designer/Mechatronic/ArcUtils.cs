/*
 * Finds arc centres, point angles, sweep angles and midpoints for circular arcs given by a start
 * point, an end point, a radius, a large-arc flag and a direction. The centre is found by stepping
 * from the chord midpoint along the chord's normal. GetIsLargeArc then checks whether that
 * candidate gives the requested arc size, and the mirrored candidate is used if it does not.
 * Angles are in degrees, measured from the positive X axis and folded so they run across the whole
 * turn. The BoardPoint overloads pass through to the double versions and round the results to
 * integers with Z set to 0.
 */
using System;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    public static class ArcUtils
    {
        private const double Period360 = 360;

        /// <summary>
        /// Rounds the centre half away from zero, so 2.5 becomes 3 and -2.5 becomes -3;
        /// Convert.ToInt32 throws OverflowException outside the int range.
        /// </summary>
        public static BoardPoint ComputeArcCenter(BoardPoint startPoint, BoardPoint endPoint, int radius,
                                                  bool isLargeArc, bool isClockwise)
        {
            double centerX, centerY;
            ComputeArcCenter(startPoint.X, startPoint.Y,
                             endPoint.X, endPoint.Y,
                             radius, isLargeArc, isClockwise,
                             out centerX, out centerY);
            var centerXLong = Convert.ToInt32(Math.Round(centerX, 0, MidpointRounding.AwayFromZero));
            var centerYLong = Convert.ToInt32(Math.Round(centerY, 0, MidpointRounding.AwayFromZero));

            return new BoardPoint(centerXLong, centerYLong, 0);
        }

        public static void ComputeArcCenter(double startX, double startY,
                                            double endX, double endY,
                                            double radius, bool isLargeArc, bool isClockwise,
                                            out double centerX, out double centerY)
        {
            var dX = endX - startX;
            var dY = endY - startY;

            // With coincident endpoints there is no chord to work from, so the centre is put on
            // the start point.
            if (dX == 0 && dY == 0)
            {
                centerX = startX;
                centerY = startY;
                return;
            }

            var r = radius;
            var l = Math.Sqrt(dX * dX + dY * dY);
            // This is the sine of half the central angle: half the chord divided by the radius.
            var sin = l * 0.5 / r;
            // When the chord is longer than the diameter, the local radius is widened to half the
            // chord, which puts the centre on the chord midpoint; the caller's radius is not
            // changed. Example: for a chord of 10 and radius 3, sin is 5/3, r becomes 5 and r2
            // becomes 0.
            if (Math.Abs(sin) > 1)
            {
                sin = Math.Sign(sin);
                r = l * 0.5;
            }
            var mu = Math.Asin(sin);
            // r2 is the distance from the chord midpoint to the centre, sqrt(r² − (l/2)²).
            // Example: start (0,0), end (6,0) and radius 5 give sin 0.6 and r2 4, so the first
            // candidate below is (3,4).
            var r2 = r * Math.Cos(mu);

            centerX = startX + dX * 0.5 - r2 * (dY / l);
            centerY = startY + dY * 0.5 + r2 * (dX / l);

            // Around (3,4) the start lies at about 233° and the end at about 307°, so a
            // counterclockwise sweep is about 74°, a small arc; if a large arc was asked for, the
            // mirrored centre (3,-4) is used instead.
            if (isLargeArc == GetIsLargeArc(startX, startY, endX, endY, centerX, centerY, isClockwise)) return;
            
            centerX = startX + dX * 0.5 + r2 * (dY / l);
            centerY = startY + dY * 0.5 - r2 * (dX / l);
        }

        public static double ComputeAngleByCenterAndPoint(BoardPoint center, BoardPoint point)
        {
            return ComputeAngleByCenterAndPoint(center.X, center.Y, point.X, point.Y);
        }

        /// <summary>
        /// Returns 0 when the point equals the centre; otherwise the result lies in [0, 360).
        /// </summary>
        public static double ComputeAngleByCenterAndPoint(double centerX, double centerY, double pointX, double pointY)
        {
            var dX = pointX - centerX;
            var dY = pointY - centerY;

            if (0 == dX && 0 == dY) return 0;

            var angle = MathUtilities.AngleBetween(dX, dY, 1, 0);

            // Points below the centre are mirrored, so a point straight below the centre gets 270
            // instead of 90.
            if (dY < 0)
            {
                angle = 360 - angle;
            }

            return angle;
        }

        /// <summary>
        /// The angle is in degrees and is converted to radians for the standard cosine and sine
        /// parametrisation.
        /// </summary>
        public static void ComputePointByAngle(double centerX, double centerY, double radius, double angle, out double pointX, out double pointY)
        {
            pointX = centerX + radius * Math.Cos(MathUtilities.DegreesToRadians(angle));
            pointY = centerY + radius * Math.Sin(MathUtilities.DegreesToRadians(angle));
        }

        public static BoardPoint ComputePointByAngle(BoardPoint centerPoint, double radius, double angle)
        {
            double pointX, pointY;
            ComputePointByAngle(centerPoint.X, centerPoint.Y, radius, angle, out pointX, out pointY);
            // Convert.ToInt32 rounds ties to even here (2.5 becomes 2), unlike the away-from-zero
            // rounding in ComputeArcCenter.
            return new BoardPoint(Convert.ToInt32(pointX), Convert.ToInt32(pointY), 0);
        }

        /// <summary>
        /// Gives the sweep from start to end in the given direction, taking the inputs without
        /// normalising them. Example: start 30 and end 300 give 90 clockwise and 270
        /// counterclockwise. Equal angles give 0.
        /// </summary>
        public static double GetArcAngle(double startAngle, double endAngle, bool isClockwise)
        {
            var dAngle = Math.Abs(startAngle - endAngle);

            if ((isClockwise && startAngle < endAngle) || (!isClockwise && startAngle > endAngle))
            {
                return Period360 - dAngle;
            }

            return dAngle;
        }

        /// <summary>
        /// For a clockwise arc the angles are swapped and the sign is negated, so the sweep is
        /// always measured counterclockwise and then applied in the arc's own direction. Example: a
        /// clockwise arc from 10° to 350° has a sweep of 20° (from 350 to 370), so the start point
        /// is rotated by −10° to the 0° point.
        /// </summary>
        public static void GetArcMidPoint(ArcShape arc, out double midX, out double midY)
        {
            var start = MathUtilities.NormalizeAngle(arc.StartAngle, Period360);
            var end = MathUtilities.NormalizeAngle(arc.EndAngle, Period360);

            var sign = 1;
            if (arc.Clockwise)
            {
                var tmp = start;
                start = end;
                end = tmp;

                sign = -1;
            }

            // Unwraps an arc that crosses 0°. For instance, a counterclockwise arc from 350 to 10
            // becomes 350 to 370.
            if (end < start)
            {
                end += Period360;
            }

            var angle = sign * (end - start) / 2.0;
            MathUtilities.RotatePoint(arc.StartPoint.X, arc.StartPoint.Y, 
                                      arc.Center.X, arc.Center.Y, 
                                      angle, out midX, out midY);
        }

        public static bool GetIsLargeArc(BoardPoint startPoint, BoardPoint endPoint, BoardPoint centerPoint, bool clockwise)
        {
            return GetIsLargeArc(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, centerPoint.X, centerPoint.Y, clockwise);
        }

        /// <summary>
        /// Works out the start and end angles in the same way as ComputeAngleByCenterAndPoint. It
        /// then shifts one of them by a full turn so the sweep in the chosen direction comes out
        /// non-negative. Equal angles give a sweep of 0, which counts as small.
        /// </summary>
        public static bool GetIsLargeArc(double startX, double startY, double endX, double endY, double centerX, double centerY, bool clockwise)
        {
            var xds = startX - centerX;
            var yds = startY - centerY;
            var xde = endX - centerX;
            var yde = endY - centerY;

            var angleBetweenZeroAngleAndStart = MathUtilities.AngleBetween(xds, yds, 1, 0);
            if (yds < 0)
            {
                angleBetweenZeroAngleAndStart = Period360 - angleBetweenZeroAngleAndStart;
            }
            var angleBetweenZeroAngleAndEnd = MathUtilities.AngleBetween(xde, yde, 1, 0);
            if (yde < 0)
            {
                angleBetweenZeroAngleAndEnd = Period360 - angleBetweenZeroAngleAndEnd;
            }

            double arcAngle;
            if (clockwise)
            {
                if (angleBetweenZeroAngleAndEnd > angleBetweenZeroAngleAndStart)
                {
                    angleBetweenZeroAngleAndEnd -= Period360;
                }
                arcAngle = angleBetweenZeroAngleAndStart - angleBetweenZeroAngleAndEnd;
            }
            else
            {
                if (angleBetweenZeroAngleAndStart > angleBetweenZeroAngleAndEnd)
                {
                    angleBetweenZeroAngleAndStart -= Period360;
                }
                arcAngle = angleBetweenZeroAngleAndEnd - angleBetweenZeroAngleAndStart;
            }
            // A sweep of exactly 180° (a semicircle) counts as large.
            return MathUtilities.NormalizeAngle(arcAngle, Period360) >= 180;
        }
    }
}
