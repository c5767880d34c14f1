using System;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Math
{
    public interface IMathService
    {
        /// <summary>
        /// The default epsilon is 1e-5. Pass a larger value for coordinates in coarse units.
        /// </summary>
        bool AreCloseToEqual(double a, double b, double epsilon = 0.00001);
        bool AreCloseToEqual(Point a, Point b, double epsilon = 0.00001);
        double Distance(Point a, Point b);
        Point GetRectangleCenter(Rect rect);
        Point GetLineMiddlePoint(Point a, Point b);
        /// <summary>
        /// Returns the distance from the point to the line segment. The distance is along the line drawn from the point to (x, y) with a slope perpendicular to the line segment.
        /// </summary>
        double DistanceToLineSegment(Point point, Point start, Point end);
        /// <summary>
        /// Returns the distance from the point to the arc. The distance is along the line drawn from the point to (x, y) with a slope perpendicular to the tangent line of the point of the arc closest to PT.
        /// </summary>
        double DistanceToCounterClockwiseArc(Point point, Point center, double radius, Point arcStart, Point arcEnd);
        /// <summary>
        /// 180 degrees is π radians, and 90 degrees is π/2.
        /// </summary>
        double ToRadians(double degrees);
        double ToDegrees(double radians);
        bool IsPointOnLeftSideOfLine(Point linePoint1, Point linePoint2, Point point);
        /// <summary>
        /// For rectangle `abcd` and (consistent) notation of a line `fg` the following 3 cases are possible.
        /// If the exists at the lest one rectangle's point `p` with `ToLeft(f,g,p) == true` and
        /// at lest one rectangle's point `p` with `ToLeft(f,g,p) == false`, then line `fg` intersects with the rectangle as follows:
        /// ```
        /// g-------b
        /// |    |  |
        /// |  a-|--c
        /// |       |
        /// |________d
        /// f
        /// 
        /// g----c  |
        /// |    |  |
        /// |  a-|--d
        /// |   |
        /// |   b
        /// f
        /// ```
        /// If for all rectangle's points point `p`, `ToLeft(f,g,p) == false` then line `fg` doesn't intersect the rectangle:
        /// ```
        /// g
        /// |
        /// |
        /// |
        /// |     ac        f
        /// |    | |
        /// |    b d
        /// |
        /// |
        /// |
        /// h
        /// ````
        /// If for all rectangle's points point `p`, `ToLeft(f,g,p) == true`, then line `fg` doesn't intersect the rectangle:
        /// ```
        /// f
        /// |
        /// |
        /// |
        /// |     ac        h
        /// |    | |
        /// |    b d
        /// |
        /// |
        /// |
        /// g
        /// ```
        /// finding min over x-axis method:
        /// find which of points a,b,c,d has the lowest x coordinate - start
        /// find which of points a,b,c,d has the higest x coordinate - end
        /// if between start and end there is no points (or only some vertical points w.r.t x) without other points - 
        /// that means that line doesn't intersect the rectangle. Otherwise - there is intersection.
        /// <remarks>
        /// Source: http://stackoverflow.com/a/15258603/88147
        /// </remarks>
        /// </summary>
        bool TestIfLineIntersectsRectangle(Rect rectangle, Point lineStartPoint, Point lineEndPoint);
        /// <summary>
        /// Returns the intersection point of a ray and a line segment in 2D coordinates. Returns null of if the line segment and the ray don't intersect.
        /// This will not calculate the exact intersection points that falls inside of the tolerance area around the ray. Prefer using the returned nullable double.
        /// The parameter distanceToFirstIntersection is expected to be a value between 0.0 and 1.0, depending on the normalized distance of ray's start to first intersection point. 
        /// s' t' denotes the intersection coordinates in the non-zero coordinate system of the ray.
        /// 
        /// References: http://en.wikipedia.org/wiki/Line%E2%80%93line_intersection (Given two points on each line) 
        /// </summary>
        double? GetRayToLineSegmentIntersection(Ray ray, Point point1, Point point2);
        /// <summary>
        /// Returns the intersection point of to lines. If no intersection exists, then null is returned.
        /// For further understanding of the procedure, there is a good lecture (in course of computational geometry): https://www.youtube.com/watch?v=4Bhp1JnIjxA
        /// </summary>
        Point? GetLinesIntersectionPoint(Tuple<Point, Point> line1, Tuple<Point, Point> line2);
        /// <summary>
        /// Both out parameters are always assigned, with min and max taken from the rectangle's
        /// corners.
        /// </summary>
        void GetRectangleMinAndMax(Rect rectangle, out Point min, out Point max);
        Point EvaluateCircle(Point center, double radius, double angleInDegrees);
        /// <summary>
        /// map a value in one range to a value in another range similar to the Math.Map function in Arduino.
        /// Lime malated in https://www.programmingalgorithms.com/algorithm/map-range-to-range?lang=C%23
        /// Similar, but other foumla: https://forum.arduino.cc/index.php?PHPSESSID=wogf0nkto2cse6s0vyfpxz6m05&topic=64104.msg1713050#msg1713050
        /// </summary>
        double MapRanges(double value, double sourceMin, double sourceMax, double targetMin, double targetMax);
        /// <summary>
        /// The angle is in degrees. Convert with ToRadians before doing trigonometry directly.
        /// </summary>
        Point RotatePoint(Point point, Point origin, double angleInDegrees);
        /// <summary>
        /// Calculates the angular distance from chord length based on a circle with a given radius.
        /// Based on:
        /// http://control.com/textbook/units-angles-angular-distance/
        /// http://control.com/textbook/units-angles-angular-distance/#s2
        /// http://control.com/textbook/units-angles-angular-distance/#s3
        /// </summary>
        double AngularDistanceFromChordLength(double radius, double chordLength);
        /// <summary>
        /// Brings an angle into one standard range, so that angles differing by a full turn compare
        /// equal.
        /// </summary>
        double NormalizeAngle(double angle);
        double GetDistanceFromPointToRectangle(Point point, Rect rect);

        Point GetCentroid(IList<Point> poly);

        Rect GetBoundingBox(IEnumerable<Point> points);

        /// <summary>
        /// Find intersection of two 2D segments (vectors).
        /// 
        /// Source: http://geomalgorithms.com/code/intersect2D_2Dsegments.cu
        ///     // intersect2D_2Dsegment():  find the 2D intersection of 2 finite segments
        ///     //    Input:  two finite segments S1 and S2
        ///     //    Output: *I0 = intersect point (when it exists)
        ///     //            *I1 =  endpoint of intersect segment [I0,I1] (when it exists)
        ///     //    Return: 0=disjoint (no intersect)
        ///     //            1=intersect in unique point I0
        ///     //            2=overlap in segment from I0 to I1
        /// </summary>
        int GetLineSegmentIntersectionPoint(Tuple<Point, Point> seg1, Tuple<Point, Point> seg2, Point[] resultPoints, double sqrEps = 1e-6);

    }
}
