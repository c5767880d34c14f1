/*
 * Represents a straight segment between two 3D points and offers static helpers over lists of
 * segments: the bounding-box centre, the nearest point to a query point, segments built from a
 * point path, and smoothing of connected segments through Polyline. Nearest-point work projects in
 * the XY plane only, via GetNearestPoint2D, while GetNearestPoint compares the projected
 * candidates with Vector3D.Vec3SqrDistance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Contracts.DataModel
{
    public class Line3D
    {
        /// <summary>
        /// Returns the centre of the axis-aligned box around all endpoints, not their average:
        /// segments (0,0,0)-(2,0,0) and (4,2,0)-(4,4,0) give (2,2,0). An empty list yields null.
        /// </summary>
        public static Vector3D? GetCenterPoint(List<Line3D> sourceLines)
        {
            if (sourceLines.Count == 0)
            {
                return null;
            }
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;
            foreach (Line3D line in sourceLines)
            {
                minX = Math.Min(minX, line.PointA.X);
                minX = Math.Min(minX, line.PointB.X);
                maxX = Math.Max(maxX, line.PointA.X);
                maxX = Math.Max(maxX, line.PointB.X);

                minY = Math.Min(minY, line.PointA.Y);
                minY = Math.Min(minY, line.PointB.Y);
                maxY = Math.Max(maxY, line.PointA.Y);
                maxY = Math.Max(maxY, line.PointB.Y);

                minZ = Math.Min(minZ, line.PointA.Z);
                minZ = Math.Min(minZ, line.PointB.Z);
                maxZ = Math.Max(maxZ, line.PointA.Z);
                maxZ = Math.Max(maxZ, line.PointB.Z);
            }

            return Vector3D.Vec3Create(0.5 * (maxX + minX), 0.5 * (maxY + minY), 0.5 * (maxZ + minZ));
        }

        public static Vector3D? GetNearestPoint(List<Line3D> sourceLines, Vector3D? toPoint, out Vector3D? direction)
        {
            direction = null;
            if (toPoint == null || sourceLines == null || sourceLines.Count == 0)
            {
                return null;
            }
            Vector3D toPointVec = toPoint.Value;
            // The first segment's PointA seeds the best candidate, or Vector3D.Zero if the first
            // entry is null. Only strictly closer projections replace it; if none does, the seed
            // is returned and direction stays null.
            Vector3D result = (sourceLines.FirstOrDefault()?.PointA ?? Vector3D.Zero);
            double distance = Vector3D.Vec3SqrDistance(result, toPointVec);
            Line3D nearestLine = null;
            foreach (Line3D line in sourceLines.Where(line => line != null))
            {
                Vector3D nearest = line.GetNearestPoint2D(toPointVec);
                double nearestDistance = Vector3D.Vec3SqrDistance(nearest, toPointVec);
                if (distance > nearestDistance)
                {
                    distance = nearestDistance;
                    result = nearest;
                    nearestLine = line;
                }
            }

            // The direction is PointB minus PointA of the winning segment, not normalized.
            direction = nearestLine?.GetDirection();
            return result;
        }

        /// <summary>
        /// Turns N points into N-1 consecutive segments that share endpoints, and one point yields
        /// an empty list. The path needs at least one point, because path[0] is read and Count - 1
        /// is used as the capacity.
        /// </summary>
        public static List<Line3D> FromPath(List<Vector3D> path)
        {
            List<Line3D> result = new List<Line3D>(path.Count - 1);
            Vector3D pointA = path[0];
            for (int i = 1; i < path.Count; i++)
            {
                Vector3D pointB = path[i];
                result.Add(new Line3D(pointA, pointB));
                pointA = pointB;
            }

            return result;
        }

        public static List<List<Line3D>> Interpolate(List<Line3D> sourceLines)
        {
            const double tolerance = 0.00001;
            // Connected segments are gathered into polylines using this tolerance. Each polyline
            // is then smoothed and resampled in place before being split back into segment lists.
            IList<Polyline> polylines = Polyline.ToPolylines(sourceLines, tolerance);
            // join lines
            IList<Polyline> interpolatedPolylines = new List<Polyline>(polylines.Count);
            foreach (Polyline polyline in polylines)
            {
                // Polylines shorter than 1 are dropped from the output.
                if (polyline.Length < 1)
                {
                    continue;
                }
                polyline.SmoothPoints(0.2);
                // The second argument scales with the point count, e.g. 10 points pass 60.
                polyline.InterpolateAdaptive(0.5, polyline.Count * 6);
                interpolatedPolylines.Add(polyline);
            }
            return Polyline.ToLinesLists(interpolatedPolylines);
        }

        public Vector3D PointA { get; }
        public Vector3D PointB { get; }

        public Line3D(Vector3D pointA, Vector3D pointB)
        {
            PointA = pointA;
            PointB = pointB;
        }

        public Vector3D GetDirection()
        {
            return Vector3D.Vec3Create(PointB.X - PointA.X, PointB.Y - PointA.Y, PointB.Z - PointA.Z);
        }

        public Vector3D GetNearestPoint2D(Vector3D toPoint)
        {
            // The projection uses X and Y only, and Z of all points is ignored. A segment with
            // zero XY length returns PointA.
            var vecX = PointB.X - PointA.X;
            var vecY = PointB.Y - PointA.Y;
            var d = vecX * vecX + vecY * vecY;
            if (d < double.Epsilon)
            {
                return PointA;
            }

            var dX = PointA.X - toPoint.X;
            var dY = PointA.Y - toPoint.Y;
            // t is the position of toPoint's projection along AB, 0 at PointA and 1 at PointB. For
            // A=(0,0), B=(10,0) and point (3,5): dX=-3, dY=-5, d=100, so t=0.3.
            var t = -(dX * vecX + dY * vecY) / d;

            return Vector3D.Vec3CreateBetweenClamped(PointA, PointB, t);
        }
    }
}
