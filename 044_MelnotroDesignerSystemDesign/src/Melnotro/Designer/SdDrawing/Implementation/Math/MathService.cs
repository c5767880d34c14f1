/*
 * Provides stateless 2D geometry helpers on WPF Point, Vector and Rect values, published through
 * MEF as the IMathService export. Most methods are independent pure functions. A few build on each
 * other: the point comparison reuses the scalar tolerance check, rotation and circle evaluation
 * reuse the degree conversion, the line-rectangle test starts from GetRectangleMinAndMax, and the
 * midpoint reuses Distance. Angles are passed in degrees and converted to radians only just before
 * the Math trigonometry calls. Most no-result cases come back as null, a zero count or a default
 * value; a wrong-sized result array throws.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.Implementation.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Math;

/// <summary>
/// Holds no fields, so one exported instance can serve any number of callers.
/// </summary>
[Export(typeof(IMathService))]
public class MathService : IMathService
{
    /// <summary>
    /// Tolerance is absolute and inclusive: 1.000004 and 1.000013 differ by 9e-6, which is within
    /// the default 1e-5, so they count as equal.
    /// </summary>
    public bool AreCloseToEqual(double a, double b, double epsilon = 1e-5)
    {
        return System.Math.Abs(a - b) <= epsilon;
    }

    /// <summary>
    /// Compares each axis separately, so the tolerance region is a square rather than a circle;
    /// (0,0) and (1e-5,1e-5) are equal although their Euclidean distance is about 1.4e-5.
    /// </summary>
    public bool AreCloseToEqual(Point a, Point b, double epsilon = 1e-5)
    {
        return AreCloseToEqual(a.X, b.X, epsilon) && AreCloseToEqual(a.Y, b.Y, epsilon);
    }

    public double ToRadians(double degrees)
    {
        return System.Math.PI * degrees / 180.0;
    }

    public double ToDegrees(double radians)
    {
        return (radians * (180 / System.Math.PI)); 
    }
    
    /// <summary>
    /// Euclidean length of a minus b; swapping the arguments gives the same result.
    /// </summary>
    public double Distance(Point a, Point b) 
    {
        Vector p = new Vector(a.X, a.Y);
        Vector q = new Vector(b.X, b.Y);

        Vector r = p - q; 
        return r.Length;
    }

    /// <summary>
    /// Treats the two points as a finite segment. It clips the segment's X span to the rectangle's
    /// X span, then takes the line's Y at the clipped X ends and clips that Y span to the
    /// rectangle's Y span; edge contact counts as a hit. Example: rectangle (0,0,10,10) and segment
    /// (-5,5) to (5,15) clip X to 0..5, giving Y 10..15 on y = x + 10, which clips to 10..10, so
    /// the result is true.
    /// </summary>
    public bool TestIfLineIntersectsRectangle(Rect rectangle, Point lineStartPoint, Point lineEndPoint)
    {
        GetRectangleMinAndMax(rectangle, out var rectMin, out var rectMax);
        double rectMinX = rectMin.X;
        double rectMinY = rectMin.Y;
        double rectMaxX = rectMax.X;
        double rectMaxY = rectMax.Y;

        double clampedLineStartPointX = lineStartPoint.X;
        double clampedLineStartPointY = lineStartPoint.Y;
        double clampedLineEndPointX = lineEndPoint.X;
        double clampedLineEndPointY = lineEndPoint.Y;

        // Step 1: Determine whether the line's X-range is within the rectangle's X-range
        double minX = clampedLineStartPointX, maxX = clampedLineEndPointX;
        // Orders the X ends so the segment can be given in either direction.
        if (clampedLineStartPointX > clampedLineEndPointX)
        {
            minX = clampedLineEndPointX;
            maxX = clampedLineStartPointX;
        }

        // Narrows to the overlap with the rectangle's X span; a segment wholly left or right of it
        // leaves minX above maxX.
        if (maxX > rectMaxX)
        {
            maxX = rectMaxX;
        }

        if (minX < rectMinX)
        {
            minX = rectMinX;
        }

        if (minX > maxX)
        {
            return false; // Line does not pass through rectangle
        }

        // Step 2: Determine whether the line's Y-range is within the rectangle's Y-range
        double minY = clampedLineStartPointY, maxY = clampedLineEndPointY;

        // A line vertical within 1e-7 keeps its endpoints' own Y values as the Y span. Otherwise y
        // = a·x + b is evaluated at the clipped X ends, so only the part of the segment inside the
        // rectangle's X span is considered.
        double deltaX = (lineEndPoint.X - lineStartPoint.X);
        if (System.Math.Abs(deltaX) > 0.0000001)
        {
            double a = (lineEndPoint.Y - lineStartPoint.Y) / deltaX;
            double b = lineStartPoint.Y - (a * lineStartPoint.X);
            minY = a * minX + b;
            maxY = a * maxX + b;
        }

        // A negative slope yields the Y values in descending order, so they are swapped before
        // clipping.
        if (minY > maxY)
        {
            double tmp = maxY;
            maxY = minY;
            minY = tmp;
        }

        if (maxY > rectMaxY)
        {
            maxY = rectMaxY;
        }

        if (minY < rectMinY)
        {
            minY = rectMinY;
        }

        return minY <= maxY;
    }

    /// <summary>
    /// Reorders Left/Top/Right/Bottom with Min and Max, so min always holds the smaller X and Y and
    /// max the larger.
    /// </summary>
    public void GetRectangleMinAndMax(Rect rectangle, out Point min, out Point max)
    {
        double minX = rectangle.Left;
        double minY = rectangle.Top;

        double maxX = rectangle.Right;
        double maxY = rectangle.Bottom;

        min = new Point(System.Math.Min(minX, maxX), System.Math.Min(minY, maxY));
        max = new Point(System.Math.Max(minX, maxX), System.Math.Max(minY, maxY));
    }

    /// <summary>
    /// Angle is measured from +X toward +Y; center (0,0), radius 2 and 90 degrees give about (0,2),
    /// with X only near zero because of rounding in Cos.
    /// </summary>
    public Point EvaluateCircle(Point center, double radius, double angleInDegrees)
    {
        double radius_radians = ToRadians(angleInDegrees);
        return new Point(
            center.X + radius * System.Math.Cos(radius_radians),                    
            center.Y + radius * System.Math.Sin(radius_radians));
    }

    /// <summary>
    /// Linear interpolation: 5 in 0..10 mapped to 100..200 gives 5/10 = 0.5, then 100 + 0.5 × 100 =
    /// 150. Values outside the source range extrapolate rather than clamp.
    /// </summary>
    public double MapRanges(double value, double sourceMin, double sourceMax, double targetMin, double targetMax)
    {
        double sourceRange = sourceMax - sourceMin;
        double targetRange = targetMax - targetMin;
        
        double normalizedValue = (value - sourceMin) / sourceRange;
        return targetMin + normalizedValue * targetRange;
    }

    /// <summary>
    /// Solves Origin + t1·Direction = point1 + t2·(point2 − point1) using the perpendicular of
    /// Direction. A hit needs t1 ≥ 0 (in front of the origin) and t2 within 0..1; the returned t1
    /// is a distance only when Direction has unit length.
    /// </summary>
    public double? GetRayToLineSegmentIntersection(Ray ray, Point point1, Point point2)
    {
        Vector P = (Vector)point1;
        Vector Q = (Vector)point2;
        Vector O = (Vector)ray.Origin;
        Vector D = ray.Direction;

        Vector o = O - P;
        Vector q = Q - P;
        Vector d = new Vector(-D.Y, D.X);

        double t1 = Vector.CrossProduct(q, o) / (q * d);

        double t2 = (o * d) / (q * d);

        if (t1 >= 0 && t2 >= 0 && t2 <= 1)
        {
            return t1;
        }

        return null;
    }

    /// <summary>
    /// Intersects the two infinite lines, written as A·x + B·y = C and solved by Cramer's rule.
    /// Lines (0,0)-(2,2) and (0,2)-(2,0) give A1=2, B1=−2, C1=0, A2=−2, B2=−2, C2=−4 and det −8, so
    /// the point is (1,1). The point may lie outside both pairs of points.
    /// </summary>
    public Point? GetLinesIntersectionPoint(Tuple<Point, Point> line1, Tuple<Point, Point> line2)
    {
        var p1 = line1.Item1;
        var p2 = line1.Item2;
        var p3 = line2.Item1;
        var p4 = line2.Item2;

        double A1 = (p2.Y - p1.Y);
        double B1 = (p1.X - p2.X);
        double C1 = A1 * p1.X + B1 * p1.Y;

        double A2 = (p4.Y - p3.Y);
        double B2 = (p3.X - p4.X);
        double C2 = A2 * p3.X + B2 * p3.Y;

        double det = (A1 * B2 - A2 * B1);
        // The 0.01 cutoff is absolute and det grows with both direction lengths, so lines through
        // very close points can also return null.
        if (System.Math.Abs(det) < 0.01)
        {
            return null;
        }

        return new Point(
            (B2 * C1 - B1 * C2) / det,
            (A1 * C2 - A2 * C1) / det);
    }

    /// <summary>
    /// Translates to origin, rotates, translates back: (2,0) about (0,0) by 90 degrees gives about
    /// (0,2), counter-clockwise in Y-up axes and clockwise in Y-down axes.
    /// </summary>
    public Point RotatePoint(Point point, Point origin, double angleInDegrees)
    {
        double sin = System.Math.Sin(this.ToRadians(angleInDegrees));
        double cos = System.Math.Cos(this.ToRadians(angleInDegrees));
        double xPrime = cos * (point.X - origin.X) - sin * (point.Y - origin.Y) + origin.X;
        double yPrime = sin * (point.X - origin.X) + cos * (point.Y - origin.Y) + origin.Y;
        return new Point(xPrime, yPrime);
    }

    /// <summary>
    /// Sign of the cross product of the line direction and the point's offset: line (0,0)→(1,0)
    /// with point (0,1) gives 1, so true. Points on the line give 0 and return false, and swapping
    /// the line points flips the answer.
    /// </summary>
    public bool IsPointOnLeftSideOfLine(Point linePoint1, Point linePoint2, Point point)
    {
        Vector v = linePoint2 - linePoint1;
        Vector w = point - linePoint1;

        double s = Vector.CrossProduct(v, w);
        return s > 0;
    }

    /// <summary>
    /// Projects onto the segment: c1 ≤ 0 means before start, c2 ≤ c1 past end, otherwise b = c1/c2
    /// locates the foot. Segment (0,0)-(4,0) and point (1,3) give c1=4, c2=16, b=0.25, foot (1,0),
    /// distance 3. A zero-length segment gives c1 = 0 and returns the distance to start.
    /// </summary>
    public double DistanceToLineSegment(Point point, Point start, Point end)
    {
        Vector v = end - start; 
        Vector w = point - start;

        double c1 = v * w; 
        if (c1 <= 0) 
        {
            return w.Length;
        }

        double c2 = v * v; 
        if (c2 <= c1) 
        {
            Vector e2 = point - end;
            return e2.Length;
        }

        double b = c1 / c2; 

        Point pb = start + (b * v);

        Vector e = point - pb; 
        return e.Length; 
    }

    /// <summary>
    /// Same scalar as Vector.CrossProduct; used by the arc distance test.
    /// </summary>
    private double Cross2d(Vector a, Vector b)
    {
        return a.X * b.Y - a.Y * b.X;
    }

    /// <summary>
    /// Takes the nearer arc endpoint's distance and, when the point's radial projection falls on
    /// the accepted side, the gap between its distance from center and radius. vp2 is the chord
    /// from arcStart to arcEnd, so distancePoint first holds arcStart − point and after adding vp2
    /// holds arcEnd − point.
    /// </summary>
    public double DistanceToCounterClockwiseArc(Point point, Point center, double radius, Point arcStart, Point arcEnd)
    {
        Vector vp = point - center;
        Vector vp1 = arcStart - center;
        Vector vp2 = arcEnd - center - vp1;

        Vector distancePoint = vp1 - vp;
        double lineSegmentMinSquaredDistance = distancePoint.LengthSquared;
        distancePoint += vp2;
        double lineSegmentMaxSquaredDistance = distancePoint.LengthSquared;
        double lineSegmentMinDistance = System.Math.Sqrt(System.Math.Min(lineSegmentMinSquaredDistance, lineSegmentMaxSquaredDistance));

        double vpLen = vp.Length;
        // fac is |vp| times (radial projection of point on the circle minus arcStart); the sign of
        // its cross with the chord tells which side of the chord that projection lies on. A point
        // at center gives fac 0, which passes and yields min(radius, endpoint distance).
        Vector fac = radius * vp - vp1 * vpLen;
        bool pointInDistjoint = Cross2d(fac, vp2) >= 0;
        
        return pointInDistjoint
            ? System.Math.Min(System.Math.Abs(radius - vpLen), lineSegmentMinDistance)
            : lineSegmentMinDistance;
    }

    /// <summary>
    /// Inverts chord = 2r·sin(θ/2): radius 1 and chord 1 give 2·asin(0.5) = 60 degrees. Zero radius
    /// returns 0; a chord longer than the diameter puts Asin outside its domain, giving NaN.
    /// </summary>
    public double AngularDistanceFromChordLength(double radius, double chordLength)
    {
        double distance = radius != 0 ? 2 * System.Math.Asin(chordLength / (radius * 2)) : 0;
        return ToDegrees(distance);
    }

    /// <summary>
    /// Wraps into one turn from 0: −30 gives floor(−30/360) = −1 and so 330; 725 gives 5. The
    /// follow-up check only adds 360 when a negative remainder is left.
    /// </summary>
    public double NormalizeAngle(double angle)
    {
        angle -= System.Math.Floor(angle / 360) * 360;
        if (angle < 0)
            angle += 360.0;

        return angle;
    }

    public Point GetRectangleCenter(Rect rect)
    {
        return new Point(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2));
    }

    /// <summary>
    /// Half the distance along the unit direction equals the average of the points; coincident
    /// points return a early because Normalize divides by the length.
    /// </summary>
    public Point GetLineMiddlePoint(Point a, Point b)
    {
        double distance = Distance(a, b);
        if (distance == 0)
        {
            return a;
        }
        var aVector = (Vector)a;
        var dirVector = (Vector)b - aVector;
        dirVector.Normalize();
        var middleOfTheLine = aVector + dirVector * (distance / 2);
        return (Point)middleOfTheLine;
    }

    /// <summary>
    /// Splits the plane into nine regions around the bounds from XMin, XMax, YMin and YMax: corner
    /// regions use the distance to that corner, edge regions the gap along one axis, and inside or
    /// on the border gives 0.
    /// </summary>
    public double GetDistanceFromPointToRectangle(Point point, Rect rect)
    {
        var pointVector = (Vector)point;
        if (pointVector.X < rect.XMin())
        {
            if (pointVector.Y < rect.YMin())
            {
                // left-top
                Vector pointA = pointVector - new Vector(rect.XMin(), rect.YMin());
                return pointA.Length;
            }
            if (pointVector.Y > rect.YMax())
            {
                // left-bottom
                Vector pointA = pointVector - new Vector(rect.XMin(), rect.YMax());
                return pointA.Length;
            }
            // between X-axes
            return rect.XMin() - pointVector.X;
        }
        if (pointVector.X > rect.XMax())
        {
            if (pointVector.Y < rect.YMin())
            {
                // right-top
                var pointA = pointVector - new Vector(rect.XMax(), rect.YMin());
                return pointA.Length;
            }
            if (pointVector.Y > rect.YMax())
            {
                // right-bottom
                return (pointVector - new Vector(rect.XMax(), rect.YMax())).Length;
            }
            // between X-axes
            return pointVector.X - rect.XMax();
        }
        // between Y-axes
        if (pointVector.Y < rect.YMin())
        {
            return rect.YMin() - pointVector.Y;
        }
        if (pointVector.Y > rect.YMax())
        {
            return pointVector.Y - rect.YMax();
        }
        return 0.0;
    }

    /// <summary>
    /// Shoelace centroid: each edge adds its cross term to twice the signed area and weights its
    /// summed coordinates by it; dividing by 3 × that sum gives the centroid. Square
    /// (0,0),(2,0),(2,2),(0,2) sums to −8 and −24 per axis, so (1,1); the signs cancel for either
    /// winding.
    /// </summary>
    public Point GetCentroid(IList<Point> poly)
    {
        double accumulatedArea = 0.0f;
        double centerX = 0.0f;
        double centerY = 0.0f;

        for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
        {
            double temp = poly[i].X * poly[j].Y - poly[j].X * poly[i].Y;
            accumulatedArea += temp;
            centerX += (poly[i].X + poly[j].X) * temp;
            centerY += (poly[i].Y + poly[j].Y) * temp;
        }

        // Empty lists, collinear points and zero-area polygons return the default point (0,0).
        if (System.Math.Abs(accumulatedArea) < 1e-7f)
            return default; // avoid division by zero

        accumulatedArea *= 3d;
        return new Point(centerX / accumulatedArea, centerY / accumulatedArea);
    }

    /// <summary>
    /// An empty sequence returns the default Rect with zero position and size; a single point
    /// yields a zero-size rectangle at that point.
    /// </summary>
    public Rect GetBoundingBox(IEnumerable<Point> points)
    {
        if (!points.Any())
            return default;

        var minX = double.MaxValue;
        var minY = double.MaxValue;
        var maxX = double.MinValue;
        var maxY = double.MinValue;

        foreach (var point in points)
        {
            minX = System.Math.Min(minX, point.X);
            minY = System.Math.Min(minY, point.Y);
            maxX = System.Math.Max(maxX, point.X);
            maxY = System.Math.Max(maxY, point.Y);
        }

        return new Rect(new Point(minX, minY), new Point(maxX, maxY));
    }

    /// <summary>
    /// Writes hits into resultPoints and returns how many: 0, 1 for a crossing or touch, or 2 for
    /// the ends of a collinear overlap. The array must have exactly two slots or an exception is
    /// thrown; slots past the count are left unchanged.
    /// </summary>
    public int GetLineSegmentIntersectionPoint(Tuple<Point, Point> seg1, Tuple<Point, Point> seg2, Point[] resultPoints, double sqrEps = 1e-6)
    {
        if (resultPoints.Length != 2)
        {
            throw new Exception("Invalid pint array, the length of the point array should be 2.");
        }

        Vector e = seg2.Item1 - seg1.Item1;
        Vector d1 = seg1.Item2 - seg1.Item1;
        Vector d2 = seg2.Item2 - seg2.Item1;

        var cross = Vector.CrossProduct(d1, d2);
        var sqrLen1 = d1.LengthSquared;
        var sqrLen2 = d2.LengthSquared;

        // cross² against sqrEps·|d1|²·|d2|² tests sin² of the angle, so it does not depend on
        // segment length. Segments (0,0)-(2,0) and (1,−1)-(1,1) give cross 4, s = 0.5 and t = 0.5,
        // so the point is (1,0).
        if (cross * cross > sqrEps * sqrLen1 * sqrLen2)
        {
            var s = Vector.CrossProduct(e, d2) / cross;

            if (s < 0 || s > 1)
            {
                return 0;
            }
            var t = Vector.CrossProduct(e, d1) / cross;
            if (t < 0 || t > 1)
            {
                return 0;
            }

            resultPoints[0] = seg1.Item1 + (d1 * s);
            return 1;
        }

        // Parallel case: seg2's start off seg1's line beyond the tolerance means distinct lines
        // and no hit.
        var sqrLenE = e.LengthSquared;
        cross = Vector.CrossProduct(e, d1);

        if (cross * cross > sqrEps * sqrLen1 * sqrLenE)
        {
            return 0;
        }

        // e and d1 are parallel here.
        var t0 = Vector.Multiply(d1, e) / sqrLen1;
        // t0 and t1 place seg2's ends on seg1's parameter, 0 at its start and 1 at its end. Seg1
        // (0,0)-(4,0) and seg2 (2,0)-(6,0) give 0.5 and 1.5; overlap with 0..1 is 0.5..1, so (2,0)
        // and (4,0) are returned.
        var t1 = t0 + Vector.Multiply(d1, d2) / sqrLen1;
        double tmin = System.Math.Min(t0, t1);
        double tmax = System.Math.Max(t0, t1);

        double[] mTime = new double[2];
        int qQuantity = FindInterval(0.0f, 1.0f, tmin, tmax, mTime);

        for (int i = 0; i < qQuantity; i++)
        {
            resultPoints[i] = seg1.Item1 + (mTime[i] * d1);
        }

        return qQuantity;
    }

    /// <summary>
    /// Intersects ascending ranges u0..u1 and v0..v1: 0 when disjoint, 2 for an overlap with
    /// length, 1 when they meet at a single value, which is u0 if u0 equals v1 and u1 if u1 equals
    /// v0.
    /// </summary>
    private int FindInterval(double u0, double u1, double v0, double v1, double[] result)
    {
        if (u1 < v0 || u0 > v1)
        {
            return 0;
        }

        if (u1 > v0)
        {
            if (u0 < v1)
            {
                result[0] = u0 < v0 ? v0 : u0;
                result[1] = u1 > v1 ? v1 : u1;
                return 2;
            }
            else
            {
                result[0] = u0;
                return 1;
            }
        }

        result[0] = u1;
        return 1;
    }
}
