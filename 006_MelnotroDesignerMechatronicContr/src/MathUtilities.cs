using System;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// The geometry arithmetic of the mechatronic contracts: tolerant comparison, angles in
    /// degrees, rotation of points about an origin, and 4x4 placement matrices built from (and
    /// taken apart into) rotations about X, Y and Z, translations and scales. A matrix applies its
    /// scale first, then the rotations about X, Y and Z in that order, then the translation.
    /// </summary>
    public static class MathUtilities
    {
        public const double Epsilon = 1e-6;

        public static bool AreClose(this double a, double b, double epsilon = Epsilon)
        {
            return Math.Abs(a - b) <= epsilon;
        }

        public static bool AreClose(this int a, int b, int epsilon)
        {
            return Math.Abs((long)a - b) <= epsilon;
        }

        /// <summary>
        /// Points are close where X and Y are each within epsilon (Z not compared).
        /// </summary>
        public static bool AreClose(BoardPoint a, BoardPoint b, int epsilon = BoardPoint.CloseToEpsilon)
        {
            return a.IsCloseTo(b, epsilon);
        }

        /// <summary>
        /// Mixes a field's hash into a running hash, the shift rising by one per field (as
        /// BoardRect does).
        /// </summary>
        public static void AddToHashCode(ref this int totalHashCode, int toAdd, ref int shift)
        {
            int intMax = 32;
            int bitSize = 1;

            unchecked
            {
                totalHashCode ^= (toAdd << shift) | ((toAdd >> (intMax - shift)) & (bitSize << (shift - 1)));
            }

            shift++;
        }

        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        /// <summary>
        /// The angle brought into [0, period): -90 with period 360 is 270.
        /// </summary>
        public static double NormalizeAngle(double angle, double period)
        {
            var result = angle % period;
            if (result < 0)
            {
                result += period;
            }

            return result;
        }

        /// <summary>
        /// The unsigned angle in degrees (0 to 180) between the vectors (x1, y1) and (x2, y2).
        /// </summary>
        public static double AngleBetween(double x1, double y1, double x2, double y2)
        {
            var cos = (x1 * x2 + y1 * y2) / (Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2 * x2 + y2 * y2));
            return RadiansToDegrees(Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))));
        }

        public static double GetDistanceBetweenPoints(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>
        /// The point (x, y) rotated counterclockwise by angle degrees about (originX, originY).
        /// </summary>
        public static void RotatePoint(double x, double y, double originX, double originY, double angle, out double resultX, out double resultY)
        {
            var rad = DegreesToRadians(angle);
            var cos = Math.Cos(rad);
            var sin = Math.Sin(rad);
            var dx = x - originX;
            var dy = y - originY;
            resultX = originX + dx * cos - dy * sin;
            resultY = originY + dx * sin + dy * cos;
        }

        /// <summary>
        /// Rotates the points in place about origin (their Z kept), rounded to whole coordinates.
        /// </summary>
        public static void RotatePoints(BoardPoint[] points, BoardPoint origin, double angle)
        {
            if (points == null)
            {
                return;
            }

            for (int i = 0; i < points.Length; i++)
            {
                RotatePoint(points[i].X, points[i].Y, origin.X, origin.Y, angle, out var x, out var y);
                points[i] = new BoardPoint((int)Math.Round(x), (int)Math.Round(y), points[i].Z);
            }
        }

        /// <summary>
        /// The half-turn about the X axis (Y and Z reversed) that puts a bottom-side component under
        /// the board.
        /// </summary>
        public static DoubleMatrix FlipAxisXTransform
        {
            get
            {
                var m = DoubleMatrix.Identity(4);
                m[1, 1] = -1;
                m[2, 2] = -1;
                return m;
            }
        }

        /// <summary>
        /// The placement matrix of rotations (degrees) about X, Y and Z, a translation and scales.
        /// </summary>
        public static DoubleMatrix GetTransformationMatrix(double rotationX, double rotationY, double rotationZ,
            double translationX, double translationY, double translationZ,
            double scaleX = 1, double scaleY = 1, double scaleZ = 1)
        {
            double cx = Math.Cos(DegreesToRadians(rotationX)), sx = Math.Sin(DegreesToRadians(rotationX));
            double cy = Math.Cos(DegreesToRadians(rotationY)), sy = Math.Sin(DegreesToRadians(rotationY));
            double cz = Math.Cos(DegreesToRadians(rotationZ)), sz = Math.Sin(DegreesToRadians(rotationZ));

            // R = Rz * Ry * Rx, written by rows (r0..r2) and columns.
            double[,] r =
            {
                { cz * cy, cz * sy * sx - sz * cx, cz * sy * cx + sz * sx },
                { sz * cy, sz * sy * sx + cz * cx, sz * sy * cx - cz * sx },
                { -sy, cy * sx, cy * cx }
            };
            double[] scale = { scaleX, scaleY, scaleZ };

            var m = DoubleMatrix.Identity(4);
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    m[column, row] = r[row, column] * scale[column];
                }
            }

            m[3, 0] = translationX;
            m[3, 1] = translationY;
            m[3, 2] = translationZ;
            return m;
        }

        /// <summary>
        /// Takes a placement matrix apart into the values GetTransformationMatrix builds it from
        /// (rotations in degrees; scales positive).
        /// </summary>
        public static void GetValuesFromTransformationMatrix(DoubleMatrix matrix,
            out double translationX, out double translationY, out double translationZ,
            out double rotationX, out double rotationY, out double rotationZ,
            out double scaleX, out double scaleY, out double scaleZ)
        {
            translationX = matrix[3, 0];
            translationY = matrix[3, 1];
            translationZ = matrix[3, 2];

            double ColumnLength(int column) => Math.Sqrt(matrix[column, 0] * matrix[column, 0]
                + matrix[column, 1] * matrix[column, 1] + matrix[column, 2] * matrix[column, 2]);
            scaleX = ColumnLength(0);
            scaleY = ColumnLength(1);
            scaleZ = ColumnLength(2);

            double r00 = matrix[0, 0] / scaleX, r10 = matrix[0, 1] / scaleX, r20 = matrix[0, 2] / scaleX;
            double r21 = matrix[1, 2] / scaleY, r22 = matrix[2, 2] / scaleZ;

            rotationY = RadiansToDegrees(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -r20))));
            if (Math.Abs(r20) < 1 - Epsilon)
            {
                rotationX = RadiansToDegrees(Math.Atan2(r21, r22));
                rotationZ = RadiansToDegrees(Math.Atan2(r10, r00));
            }
            else
            {
                // Gimbal lock: the turn about X is folded into the turn about Z.
                double r01 = matrix[1, 0] / scaleY, r11 = matrix[1, 1] / scaleY;
                rotationX = 0;
                rotationZ = RadiansToDegrees(Math.Atan2(-r01, r11));
            }
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            var t = a;
            a = b;
            b = t;
        }

        /// <summary>
        /// Angles close modulo a period: 1 and 359 are close with period 360, 0 and 90 with period 90.
        /// </summary>
        public static bool AreCloseAngle(double a, double b, double epsilon, double period)
        {
            return AreCloseNormalizedAngle(NormalizeAngle(a, period), NormalizeAngle(b, period), epsilon, period);
        }

        /// <summary>
        /// Angles already in [0, period) close with wrap-around: 0.0005 and 359.9995 are within 0.001.
        /// </summary>
        public static bool AreCloseNormalizedAngle(double a, double b, double epsilon, double period)
        {
            var difference = Math.Abs(a - b);
            return difference <= epsilon || period - difference <= epsilon;
        }

        public static DoubleMatrix MatrixIdentity()
        {
            return DoubleMatrix.Identity(4);
        }

        /// <summary>
        /// Placement matrices equal where the rotation and scale entries are within rotationEpsilon
        /// and the translation within translationEpsilon; onlyZTranslateDiffers tells that all
        /// agrees but the translation along Z.
        /// </summary>
        public static bool AreTransformationMatricesEqual(DoubleMatrix a, DoubleMatrix b, double translationEpsilon, double rotationEpsilon, out bool onlyZTranslateDiffers)
        {
            onlyZTranslateDiffers = false;
            for (int column = 0; column < 3; column++)
            {
                for (int row = 0; row < 3; row++)
                {
                    if (!AreClose(a[column, row], b[column, row], rotationEpsilon))
                    {
                        return false;
                    }
                }
            }

            if (!AreClose(a[3, 0], b[3, 0], translationEpsilon) || !AreClose(a[3, 1], b[3, 1], translationEpsilon))
            {
                return false;
            }

            if (!AreClose(a[3, 2], b[3, 2], translationEpsilon))
            {
                onlyZTranslateDiffers = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The start and end points of an arc given by its center, radius and start and end angles
        /// (degrees, counter-clockwise), and its included angle in (0, 360]; clockwise runs it the
        /// other way round.
        /// </summary>
        public static void ArcFromCenterRadiusTwoAnglesToStartEndIncludedAngle(double centerX, double centerY, double radius,
            double startAngle, double endAngle, bool clockwise,
            out double startX, out double startY, out double endX, out double endY, out double includedAngle)
        {
            startX = centerX + radius * Math.Cos(DegreesToRadians(startAngle));
            startY = centerY + radius * Math.Sin(DegreesToRadians(startAngle));
            endX = centerX + radius * Math.Cos(DegreesToRadians(endAngle));
            endY = centerY + radius * Math.Sin(DegreesToRadians(endAngle));
            includedAngle = NormalizeAngle(clockwise ? startAngle - endAngle : endAngle - startAngle, 360);
            if (includedAngle == 0)
            {
                includedAngle = 360;
            }
        }
    }
}
