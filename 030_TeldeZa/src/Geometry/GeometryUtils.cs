/*
 * Computes planar geometry on integer points: the distance from a point to a line, the nearest
 * point on an infinite line or on a bounded segment, and the helpers these share. The
 * infinite-line path turns two points into coefficients of a·x + b·y + c = 0. It then builds a
 * perpendicular through the query point and intersects the two lines by Cramer's rule, rounding
 * the result to integer coordinates. The segment methods handle vertical and horizontal segments
 * separately; otherwise they order the endpoints by X, project the point onto the line, and clamp
 * to an endpoint when the projection falls outside the segment. Segment pairs two points with a
 * settable handle string.
 */
using System;
using System.Drawing;

namespace TeldeZa.Geometry
{
  public static class GeometryUtils
  {
    /// <summary>
    /// Returns |a·x + b·y + c| / sqrt(a² + b²), the distance to the infinite line through both
    /// points rather than to the segment. Identical endpoints give a = b = 0, so the result is 0/0,
    /// which is NaN.
    /// </summary>
    public static double CalculateDistanceFromPointToLine(Point pointToCheck, Point point1, Point point2)
    {
      long a, b, c;
      CalculateEquationOfLineCoefficients(point1, point2, out a, out b, out c);
      var distance = Math.Abs(a * pointToCheck.X + b * pointToCheck.Y + c);
      var denominator = Math.Sqrt(Math.Pow(a, 2) + Math.Pow(b, 2));
      return distance / denominator;
    }

    /// <summary>
    /// Example: srcPoint (0,2) and the line (0,0)-(2,2) give a = -2, b = 2, c = 0 and the
    /// perpendicular -x - y + 2 = 0, and the two lines meet at (1,1).
    /// </summary>
    public static Point CalculateNearestPointBeingPartOfLine(Point srcPoint, Point point1, Point point2)
    {
      long a, b, c;
      CalculateEquationOfLineCoefficients(point1, point2, out a, out b, out c);
      double a2, b2, c2;
      CalculateEquationOfPerpendicularLineCrossingPointCoefficients(srcPoint, a, b, out a2, out b2, out c2);
      return CalculateCommonPointOfTwoLines(a, b, c, a2, b2, c2);
    }

    /// <summary>
    /// Uses the two-point form, so both points satisfy a·x + b·y + c = 0. For (0,0) and (2,2) this
    /// gives -2x + 2y + 0 = 0.
    /// </summary>
    public static void CalculateEquationOfLineCoefficients(Point lineToCheckPoint1, Point lineToCheckPoint2, out long a, out long b, out long c)
    {
      a = lineToCheckPoint1.Y - lineToCheckPoint2.Y;
      b = lineToCheckPoint2.X - lineToCheckPoint1.X;
      c = a * -lineToCheckPoint1.X + b * -lineToCheckPoint1.Y;
    }

    public static void CalculateEquationOfPerpendicularLineCrossingPointCoefficients(Point pointToCross, long a1, long b1, out double a2, out double b2, out double c2)
    {
      // A horizontal line (a1 = 0) gets the vertical perpendicular x = pointToCross.X, written as
      // 1·x + 0·y - X = 0.
      if (a1 == 0)
      {
        a2 = 1;
        b2 = 0;
        c2 = -pointToCross.X;
        return;
      }

      // A vertical line (b1 = 0) gets the horizontal perpendicular y = pointToCross.Y.
      if (b1 == 0)
      {
        a2 = 0;
        b2 = 1;
        c2 = -pointToCross.Y;
        return;
      }

      var a1Inverted = b1 == -1
                         ? a1
                         : b1 > 0
                             ? -a1 / (b1 * 1.0)
                             : a1 / (b1 * 1.0);
      // Both a1 and b1 are non-zero here, so a1Inverted is non-zero and its negative reciprocal is
      // finite.
      var a2Calc = -(1.0 / a1Inverted);
      // With b2 = -1 the line reads a2·x - y + c2 = 0, that is y = a2·x + c2. c2 is chosen so that
      // pointToCross satisfies this equation.
      var c2Calc = -(a2Calc * pointToCross.X + -1 * pointToCross.Y);
      a2 = a2Calc;
      b2 = -1;
      c2 = c2Calc;
    }

    public static Point CalculateCommonPointOfTwoLines(long a1, long b1, long c1, double a2, double b2, double c2)
    {
      // Solves a1·x + b1·y = -c1 and a2·x + b2·y = -c2 by Cramer's rule. minusW is the system
      // determinant, and minusWx and minusWy are the determinants with the right-hand side
      // substituted. Parallel lines make minusW zero, so the quotients are infinite or NaN before
      // the int cast.
      var minusW = a1 * b2 - a2 * b1;
      var minusWx = b2 * -c1 - b1 * -c2;
      var minusWy = a1 * -c2 - a2 * -c1;
      // Rounding first makes the int cast exact: 2.5 becomes 3 and -2.5 becomes -3.
      var x = (int) (minusWx / minusW).RoundStd(0);
      var y = (int) (minusWy / minusW).RoundStd(0);
      return new Point(x, y);
    }

    /// <summary>
    /// Rounds halves away from zero, unlike the to-even default of Math.Round, which turns 2.5 into
    /// 2.
    /// </summary>
    public static double RoundStd(this double a, int digits)
    {
      return Math.Round(a, digits, MidpointRounding.AwayFromZero);
    }

    // https://stackoverflow.com/a/1511733
    public static double PointToLineDistance(Point point, Point lineP1, Point lineP2)
    {
      // Vertical and horizontal segments go to dedicated helpers, which also keeps the slope below
      // from dividing by zero.
      if (lineP1.X == lineP2.X) return PointToLineDistanceVertical(point, lineP1, lineP2);
      if (lineP1.Y == lineP2.Y) return PointToLineDistanceHorizontal(point, lineP1, lineP2);

      if (lineP1.X > lineP2.X)
      {
        // Swapping both coordinates exchanges the endpoints so that lineP1 is the left one. Point
        // is a struct, so only these local copies change.
        SwapCoordsX(ref lineP1, ref lineP2);
        SwapCoordsY(ref lineP1, ref lineP2);
      }

      // coeffA is the slope m. distPointOnLine is the X of the point's perpendicular projection
      // onto the infinite line: (x + m·y + m²·x1 - m·y1) / (m² + 1).
      var coeffA = 1.0 * (lineP2.Y - lineP1.Y) / (lineP2.X - lineP1.X);
      var coeffB = Sqr(coeffA) + 1;
      var distPointOnLine = (point.X + coeffA * point.Y + Sqr(coeffA) * lineP1.X - coeffA * lineP1.Y) / coeffB;
      // A projection left of lineP1 or right of lineP2 means the nearest point of the segment is
      // that endpoint.
      if (distPointOnLine < lineP1.X) return Distance(point, lineP1);
      if (distPointOnLine > lineP2.X) return Distance(point, lineP2);

      // Example: the point (0,2) and the segment (0,0)-(2,2) give m = 1 and a projection X of 1,
      // which lies inside [0,2], so the distance is |0 - 2| / sqrt(2) ≈ 1.414.
      return Math.Abs(coeffA * point.X - point.Y - coeffA * lineP1.X + lineP1.Y) / Math.Sqrt(coeffB);
    }

    // https://stackoverflow.com/a/1511733
    public static Point GetNearestPointBeingLine(Point point, Point lineP1, Point lineP2)
    {
      if (lineP1.X == lineP2.X) return GetNearestPointBeingLineVertical(point, lineP1, lineP2);
      if (lineP1.Y == lineP2.Y) return GetNearestPointBeingLineHorizontal(point, lineP1, lineP2);

      if (lineP1.X > lineP2.X)
      {
        SwapCoordsX(ref lineP1, ref lineP2);
        SwapCoordsY(ref lineP1, ref lineP2);
      }

      var coeffA = 1.0*(lineP2.Y - lineP1.Y)/(lineP2.X - lineP1.X);
      var coeffB = Sqr(coeffA) + 1;
      var distPointOnLine = (point.X + coeffA * point.Y + Sqr(coeffA) * lineP1.X - coeffA * lineP1.Y) / coeffB;
      // Uses the same projection test as PointToLineDistance. Outside the segment it returns the
      // nearer endpoint, in left-to-right order after the swap. Inside, the perpendicular foot
      // comes from the line-equation path and is rounded to integers.
      if (distPointOnLine < lineP1.X) return lineP1;
      if (distPointOnLine > lineP2.X) return lineP2;
      return CalculateNearestPointBeingPartOfLine(point, lineP1, lineP2);
    }

    private static double PointToLineDistanceVertical(Point point, Point lineP1, Point lineP2)
    {
      // Ordering the endpoints by Y lets the range test work whichever order they were passed in.
      if (lineP1.Y > lineP2.Y) SwapCoordsY(ref lineP1, ref lineP2);
      if (point.Y >= lineP1.Y && point.Y <= lineP2.Y) return Math.Abs(point.X - lineP1.X);
      return point.Y < lineP1.Y ? Distance(lineP1, point) : Distance(lineP2, point);
    }

    private static Point GetNearestPointBeingLineVertical(Point point, Point lineP1, Point lineP2)
    {
      if (lineP1.Y > lineP2.Y) SwapCoordsY(ref lineP1, ref lineP2);
      // Inside the Y range, the nearest point takes the segment's X and the query's Y.
      if (point.Y >= lineP1.Y && point.Y <= lineP2.Y) return new Point(lineP1.X, point.Y);
      return point.Y < lineP1.Y ? lineP1 : lineP2;
    }

    private static double PointToLineDistanceHorizontal(Point point, Point lineP1, Point lineP2)
    {
      // Ordering the endpoints by X lets the range test work for either argument order. Inside the
      // range, the vertical offset is the distance.
      if (lineP1.X > lineP2.X) SwapCoordsX(ref lineP1, ref lineP2);
      if (point.X >= lineP1.X && point.X <= lineP2.X) return Math.Abs(point.Y - lineP1.Y);
      return point.X < lineP1.X ? Distance(lineP1, point) : Distance(lineP2, point);
    }

    private static Point GetNearestPointBeingLineHorizontal(Point point, Point lineP1, Point lineP2)
    {
      if (lineP1.X > lineP2.X) SwapCoordsX(ref lineP1, ref lineP2);
      if (point.X >= lineP1.X && point.X <= lineP2.X) return new Point(point.X, lineP1.Y);
      return point.X < lineP1.X ? lineP1 : lineP2;
    }

    /// <summary>
    /// Exchanges only X, so callers pair it with SwapCoordsY to swap whole points.
    /// </summary>
    public static void SwapCoordsX(ref Point p1, ref Point p2)
    {
      var tmpX = p1.X;
      p1.X = p2.X;
      p2.X = tmpX;
    }

    public static void SwapCoordsY(ref Point p1, ref Point p2)
    {
      var tmpY = p1.Y;
      p1.Y = p2.Y;
      p2.Y = tmpY;
    }

    public static double Sqr(double arg)
    {
      return arg * arg;
    }

    /// <summary>
    /// The coordinate differences are squared as doubles, so large int offsets don't overflow when
    /// squared.
    /// </summary>
    public static double Distance(Point point1, Point point2)
    {
      return Math.Sqrt(Sqr(point2.X - point1.X) + Sqr(point2.Y - point1.Y));
    }
  }

  /// <summary>
  /// Equality and hashing come from Tuple, so they compare Point1 and Point2 only; Handle takes no
  /// part in them.
  /// </summary>
  public class Segment : Tuple<Point,Point>
  {
    public Segment(Point p1, Point p2) : base(p1, p2)
    { }

    public Point Point1 => Item1;
    public Point Point2 => Item2;

    public string Handle { get; set; }
  }
}
