/*
 * Smooths and refines Polyline point lists in place, treating a closed polyline as one whose first
 * and last entries hold the same point. SmoothPoints runs SmoothPoint over the interior points,
 * plus the start of a closed line. SmoothPoint pulls a point toward the midpoint of its two
 * neighbours. InterpolateAdaptive keeps a list of per-vertex angles parallel to the points and
 * repeatedly cuts the corner with the largest angle into three points. It then patches the angle
 * list to match rather than recomputing it, and each changing step ends with polyline.Refresh().
 */
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Data.Common;

public static class PolylineAdaptiveInterpolation
{
    /// <summary>
    /// Upper bound passed to Math.FindMaxDouble; a maximum above it ends InterpolateAdaptive
    /// without further changes.
    /// </summary>
    private const double MaxLookingAngle = 3.1101767270538954;

    public static void SmoothPoints(this Polyline polyline, double smoothCoefficient)
    {
        // A closed line starts at 0 so its shared first/last point is smoothed once. The loop
        // stops before Count - 1, so that duplicate is never visited on its own, and an open line
        // keeps both ends fixed.
        var start = polyline.IsClosed ? 0 : 1;
        var end = polyline.Points.Count - 1;
        for (var i = start; i < end; i++)
            SmoothPoint(polyline, i, smoothCoefficient);
    }

    public static void SmoothPoint(this Polyline polyline, int pointNum, double smoothCoefficient)
    {
        // A closed line needs one more point because its last entry repeats the first.
        var minPointsRequired = polyline.IsClosed ? 4 : 3;
        if (polyline.Count < minPointsRequired)
            return;

        Vector3D previousPoint, nextPoint;
        if (pointNum == 0)
        {
            if (!polyline.IsClosed) 
                return;

            // For the first point of a closed line, the neighbour before it is Count - 2, since
            // Count - 1 is the same point again.
            previousPoint = polyline.Points[polyline.Count - 2];
            nextPoint = polyline.Points[pointNum + 1];
        }
        else if (polyline.Count - 1 == pointNum)
        {
            if (!polyline.IsClosed)
                return;

            previousPoint = polyline.Points[pointNum - 1];
            nextPoint = polyline.Points[1];
        }
        else  //All other points
        {
            previousPoint = polyline.Points[pointNum - 1];
            nextPoint = polyline.Points[pointNum + 1];
        }

        // Pulls the point toward its neighbours' midpoint by smoothCoefficient. Neighbours (0,0,0)
        // and (2,0,0), point (1,2,0) and coefficient 0.5 give midpoint (1,0,0) and result (1,1,0);
        // 0 leaves the point as it is and 1 moves it onto the midpoint.
        var smoothPoint = Vector3D.Vec3CreateBetween(previousPoint, nextPoint);
        var interpolatedSmoothedPoint = Vector3D.Vec3CreateBetween(polyline.Points[pointNum], smoothPoint, smoothCoefficient);

        if (pointNum == 0 || (polyline.Count - 1) == pointNum)
        {
            // Both ends receive the same value, so a closed line stays closed.
            polyline.Points[0] = interpolatedSmoothedPoint;
            polyline.Points[polyline.Count - 1] = interpolatedSmoothedPoint;
        }
        else
        {
            polyline.Points[pointNum] = interpolatedSmoothedPoint;
        }
        polyline.Refresh();
    }

    public static void InterpolateAdaptive(this Polyline polyline, double interpolationCoefficient, int maxPointsCount)
    {
        if (polyline.Count < 3)
            return;

        if (polyline.Count >= maxPointsCount)
            return;

        // angles[i] belongs to Points[i]. There are Count - 1 entries because the last point of a
        // closed line repeats the first, and entry 0 takes Count - 2 as its previous point.
        var angles = new List<double>(polyline.Count - 1);

        angles.Add(Math.GetAbsAtan2Angle(polyline.Points[polyline.Count - 2], polyline.FirstPoint, polyline.Points[1]));
        for (int i = 1; i < polyline.Count - 1; i++)
            angles.Add(Math.GetAbsAtan2Angle(polyline.Points[i - 1], polyline.Points[i], polyline.Points[i + 1]));

        // Each pass replaces one vertex with three points, so Count grows by two and can end one
        // above maxPointsCount: 9 points with a limit of 10 end at 11.
        do
        {
            var maxAngle = Math.FindMaxDouble(angles, !polyline.IsClosed, MaxLookingAngle, out int maxIndex);
            if (maxAngle > MaxLookingAngle)
                return;

            if (maxAngle < interpolationCoefficient)
                return;

            // The corner is cut by taking the midpoints of the two edges at the vertex and a
            // center halfway between the vertex and the midpoint of those two. Only the angles at
            // the three new points are computed; neighbouring entries keep their old angles.
            Vector3D previousPoint, nextPoint, center;
            double angleThinkOfBefore, angleThinkOfAfter, angleCentered;
            if (maxIndex == 0)
            {
                previousPoint = Vector3D.Vec3CreateBetween(polyline.Points[polyline.Count - 2], polyline.Points[polyline.Count - 1]);
                nextPoint = Vector3D.Vec3CreateBetween(polyline.Points[0], polyline.Points[1]);
                center = Vector3D.Vec3CreateBetween(polyline.Points[0], Vector3D.Vec3CreateBetween(nextPoint, previousPoint));

                angleThinkOfBefore = Math.GetAbsAtan2Angle(polyline.Points[polyline.Count - 2], previousPoint, center);
                angleThinkOfAfter = Math.GetAbsAtan2Angle(center, nextPoint, polyline.Points[1]);
                angleCentered = Math.GetAbsAtan2Angle(previousPoint, center, nextPoint);

                // The shared first/last point is removed from both ends and the new center is
                // placed at both ends again, giving [center, nextPoint, ..., previousPoint,
                // center]. The angle list becomes [centered, after, ..., before], staying one
                // entry shorter than the points.
                polyline.Points.RemoveAt(polyline.Count - 1);
                polyline.Points.RemoveAt(0);

                polyline.Points.Insert(0, nextPoint);
                polyline.Points.Insert(0, center);
                polyline.Points.Add(previousPoint);
                polyline.Points.Add(center);

                angles.RemoveAt(0);
                angles.Insert(0, angleThinkOfAfter);
                angles.Insert(0, angleCentered);
                angles.Add(angleThinkOfBefore);
            }
            else
            {
                previousPoint = Vector3D.Vec3CreateBetween(polyline.Points[maxIndex], polyline.Points[maxIndex - 1]);
                nextPoint = Vector3D.Vec3CreateBetween(polyline.Points[maxIndex], polyline.Points[maxIndex + 1]);
                center = Vector3D.Vec3CreateBetween(polyline.Points[maxIndex], Vector3D.Vec3CreateBetween(nextPoint, previousPoint));

                angleThinkOfBefore = Math.GetAbsAtan2Angle(polyline.Points[maxIndex - 1], previousPoint, center);
                angleThinkOfAfter = Math.GetAbsAtan2Angle(center, nextPoint, polyline.Points[maxIndex + 1]);
                angleCentered = Math.GetAbsAtan2Angle(previousPoint, center, nextPoint);

                polyline.Points.RemoveAt(maxIndex);
                polyline.Points.InsertRange(maxIndex, new List<Vector3D> { previousPoint, center, nextPoint });

                angles.RemoveAt(maxIndex);
                angles.InsertRange(maxIndex, new List<double> { angleThinkOfBefore, angleCentered, angleThinkOfAfter });
            }

            polyline.Refresh();
        }
        while (polyline.Count < maxPointsCount);
    }
}
