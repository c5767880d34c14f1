/*
 * Plane geometry helpers for board points and lines. They cover a vector's angle in degrees, the
 * intersection of two infinite lines, and point-to-line distance. They also give tolerance tests
 * for a point on a line or segment. Each segment test first accepts a point near either endpoint,
 * then rejects one outside the epsilon-widened bounding box, and only then calls the matching line
 * test.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Design
{
    public static class GeometryUtilities
    {
        /// <summary>
        /// Calculates the angle of vector from origin.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public static double CartesianAngle(double x, double y)
        {
            // Works quadrant by quadrant to give degrees in [0, 360): (1,1) gives 45, (−1,1) gives
            // 45 + 90 = 135, (−1,−1) gives 225 and (1,−1) gives 315.
            if (x > 0 && y > 0)
                return Math.Atan(y / x) * (180 / Math.PI);
            else if (x < 0 && y > 0)
                return Math.Atan(-x / y) * (180 / Math.PI) + 90;
            else if (x < 0 && y < 0)
                return Math.Atan(y / x) * (180 / Math.PI) + 180;
            else if (x > 0 && y < 0)
                return Math.Atan(-x / y) * (180 / Math.PI) + 270;
            else if (x == 0 && y > 0)
                return 90;
            else if (x < 0 && y == 0)
                return 180;
            else if (x == 0 && y < 0)
                return 270;
            // The origin, the positive x axis and NaN inputs all fall through to 0.
            return 0;
        }

        /// <summary>
        /// Gets the intersection point of 1st line and 2nd line.
        /// </summary>
        /// <param name="firstLineStartPoint">The first line start point.</param>
        /// <param name="firstLineEndPoint">The first line end point.</param>
        /// <param name="secondLineStartPoint">The second line start point.</param>
        /// <param name="secondLineEndPoint">The second line end point.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public static bool IntersectionPoint(System.Windows.Point firstLineStartPoint, System.Windows.Point firstLineEndPoint, System.Windows.Point secondLineStartPoint, System.Windows.Point secondLineEndPoint, out double x, out double y)
        {
            // Each line is written as A·x + B·y = C from its two points; for example, (0,0)–(2,2)
            // gives A = 2, B = −2, C = 0.
            double A1 = firstLineEndPoint.Y - firstLineStartPoint.Y;
            double B1 = firstLineStartPoint.X - firstLineEndPoint.X;
            double C1 = A1 * firstLineStartPoint.X + B1 * firstLineStartPoint.Y;
            double A2 = secondLineEndPoint.Y - secondLineStartPoint.Y;
            double B2 = secondLineStartPoint.X - secondLineEndPoint.X;
            double C2 = A2 * secondLineStartPoint.X + B2 * secondLineStartPoint.Y;

            // det is zero for parallel or coincident lines, and also when a line's two points
            // coincide.
            double det = A1 * B2 - A2 * B1;
            // Both outs are assigned before the early return because out parameters must be set on
            // every path.
            x = y = 0;

            if (det == 0)
            {
                return false;
            }

            // Cramer's rule, for example: with (0,0)–(2,2) and (0,2)–(2,0), A2 = −2, B2 = −2, C2 =
            // −4, det = −8, so x = (0 − 8)/−8 = 1 and y = (−8 − 0)/−8 = 1.
            x = (B2 * C1 - B1 * C2) / det;
            y = (A1 * C2 - A2 * C1) / det;

            return true;
        }

        public static BoardPoint IntersectionPoint(BoardLine firstLine, BoardLine secondLine)
        {
            double A1 = firstLine.EndPoint.Y - firstLine.StartPoint.Y;
            double B1 = firstLine.StartPoint.X - firstLine.EndPoint.X;
            double C1 = A1 * firstLine.StartPoint.X + B1 * firstLine.StartPoint.Y;
            double A2 = secondLine.EndPoint.Y - secondLine.StartPoint.Y;
            double B2 = secondLine.StartPoint.X - secondLine.EndPoint.X;
            double C2 = A2 * secondLine.StartPoint.X + B2 * secondLine.StartPoint.Y;

            double det = A1 * B2 - A2 * B1;

            if (det == 0)
            {
                // For parallel lines it returns BoardPoint.NoPoint rather than throwing, so
                // callers must test for that value.
                return BoardPoint.NoPoint;
            }

            double x = (B2 * C1 - B1 * C2) / det;
            double y = (A1 * C2 - A2 * C1) / det;

            // Same formula as the Point overload, but the result is truncated to int coordinates
            // with Z set to 0.
            return new BoardPoint((int)x, (int)y, 0);
        }

        public static double GetDistanceBetweenPointAndLine(BoardPoint point, BoardLine line)
        {
            // Passes the integer points as double arrays so the double version does the
            // arithmetic.
            return GetDistanceBetweenPointAndLine2d(new double[] { point.X, point.Y }, new double[] { line.StartPoint.X, line.StartPoint.Y }, new double[] { line.EndPoint.X, line.EndPoint.Y });            
        }

        public static double GetDistanceBetweenPointAndLine2d(double[] point, double[] linePoint1, double[] linePoint2)
        {
            double[] pnt = point; // [P1x, P1y] - точка, к-рой измеряется расстояние до прямой
            double x = pnt[0];
            double y = pnt[1];
            double[] linePnt1 = linePoint1; // [P2x, P2y] - 1-я точка прямой
            double x1 = linePnt1[0];
            double y1 = linePnt1[1];
            double[] linePnt2 = linePoint2; // [P3x, P3y] - 2-я точка прямой
            double x2 = linePnt2[0];
            double y2 = linePnt2[1];

            // Длина пряой - модуль вектора P2P3
            double lineLength = Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
            // Модуль векторного произведения векторов P2P3 и P2P1 деленный на длину прямой P2P3 = расстоянию от точки P1 до прямой P2P3
            double distance = Math.Abs((x2 - x1) * (y1 - y) - (x1 - x) * (y2 - y1)) / lineLength;

            // Example: point (0,5) and line (0,0)–(10,0) give a length of 10 and a cross product
            // of |10·(0−5) − 0| = 50, so the distance is 5. If both line points coincide, the
            // length is 0 and the result is NaN or infinity, with no exception.
            return distance;
        }

        /// <summary>
        /// By default a point counts as on the segment if it is within 20 units of either endpoint
        /// in both X and Y.
        /// </summary>
        public static bool IsPointOnLineSegment2d(BoardPoint pt, BoardLine line, int epsilon = 20)
        {
            if (Math.Abs(pt.X - line.StartPoint.X) <= epsilon && Math.Abs(pt.Y - line.StartPoint.Y) <= epsilon
                || Math.Abs(pt.X - line.EndPoint.X) <= epsilon && Math.Abs(pt.Y - line.EndPoint.Y) <= epsilon)
                return true;

            int startLineX = line.StartPoint.X;
            int startLineY = line.StartPoint.Y;
            int endLineX = line.EndPoint.X;
            int endLineY = line.EndPoint.Y;

            // X and Y are ordered separately because only the bounding box's min and max are
            // needed, not the segment's direction.
            if (startLineX > endLineX)
                MathUtilities.Swap(ref startLineX, ref endLineX);
            if (startLineY > endLineY)
                MathUtilities.Swap(ref startLineY, ref endLineY);

            startLineX -= epsilon;
            startLineY -= epsilon;
            endLineX += epsilon;
            endLineY += epsilon;

            // Points outside the box widened by epsilon on every side fail here, so points far
            // along the infinite line beyond the segment are excluded.
            if (pt.X < startLineX || pt.X > endLineX || pt.Y < startLineY || pt.Y > endLineY)
                return false;

            return IsPointOnLine2d(pt, line, epsilon);
        }

        public static bool IsPointOnLine2d(BoardPoint pt, BoardLine line, int epsilon)
        {
            BoardPoint p1 = line.StartPoint;
            BoardPoint p2 = line.EndPoint;

            // A horizontal line would make k divide by zero, so only the Y offset is compared.
            if (p2.Y == p1.Y)
                return Math.Abs(pt.Y - p2.Y) <= epsilon;

            // k is dx/dy, and a is the line's X at the point's Y, so the tolerance is a horizontal
            // offset rather than a perpendicular distance. For example, line (0,0)–(10,10) with
            // point (5,7) gives a = 7 and an offset of 2.
            double k = (double)(p2.X - p1.X) / (double)(p2.Y - p1.Y);
            double a = p1.X + (pt.Y - p1.Y) * k;
            return Math.Abs(pt.X - a) <= epsilon;
        }

        /// <summary>
        /// Double-array counterpart of the BoardPoint segment test, with no default epsilon.
        /// </summary>
        public static bool IsPointOnLineSegment2d(double[] pt, double[] startLinePoint, double[] endLinePoint, double epsilon)
        {
            if (Math.Abs(pt[0] - startLinePoint[0]) <= epsilon && Math.Abs(pt[1] - startLinePoint[1]) <= epsilon || Math.Abs(pt[0] - endLinePoint[0]) <= epsilon && Math.Abs(pt[1] - endLinePoint[1]) <= epsilon)
                return true;

            double startLineX = startLinePoint[0];
            double startLineY = startLinePoint[1];
            double endLineX = endLinePoint[0];
            double endLineY = endLinePoint[1];

            if (startLineX > endLineX)
                MathUtilities.Swap(ref startLineX, ref endLineX);
            if (startLineY > endLineY)
                MathUtilities.Swap(ref startLineY, ref endLineY);

            startLineX -= epsilon;
            startLineY -= epsilon;
            endLineX += epsilon;
            endLineY += epsilon;

            if (pt[0] < startLineX || pt[0] > endLineX || pt[1] < startLineY || pt[1] > endLineY)
                return false;

            return IsPointOnLine2d(pt, startLinePoint, endLinePoint, epsilon);
        }

        public static bool IsPointOnLine2d(double[] pt, double[] startLinePoint, double[] endLinePoint, double epsilon)
        {
            // An exactly equal Y marks a horizontal line, which is tested by its Y offset alone.
            if (endLinePoint[1] - startLinePoint[1] == 0)
                return Math.Abs(pt[1] - endLinePoint[1]) <= epsilon;

            // Same horizontal-offset test as the BoardPoint version: a is the line's X at pt[1].
            double k = (endLinePoint[0] - startLinePoint[0]) / (endLinePoint[1] - startLinePoint[1]);
            double a = startLinePoint[0] + (pt[1] - startLinePoint[1]) * k;
            return Math.Abs(pt[0] - a) <= epsilon;
        }
    }
}
