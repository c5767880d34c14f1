/*
 * Represents a straight segment between two 3D points. Static helpers work on lists of segments:
 * finding the centre of their bounds, finding the point on them nearest a target, building
 * segments from a point path, and smoothing them through Polyline. Nearest-point search projects
 * in the XY plane only. The segment's Z comes from its endpoints through the interpolation helper.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public class Line3D
    {
        /// <summary>
        /// Returns the centre of the axis-aligned box around all endpoints, not an average of the
        /// points. Segments (0,0,0)-(2,0,0) and (0,4,0)-(0,4,0) give (1,2,0). An empty list returns
        /// null.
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

            foreach (var line in sourceLines)
            {
                minX = System.Math.Min(minX, line.PointA.X);
                minX = System.Math.Min(minX, line.PointB.X);
                maxX = System.Math.Max(maxX, line.PointA.X);
                maxX = System.Math.Max(maxX, line.PointB.X);

                minY = System.Math.Min(minY, line.PointA.Y);
                minY = System.Math.Min(minY, line.PointB.Y);
                maxY = System.Math.Max(maxY, line.PointA.Y);
                maxY = System.Math.Max(maxY, line.PointB.Y);

                minZ = System.Math.Min(minZ, line.PointA.Z);
                minZ = System.Math.Min(minZ, line.PointB.Z);
                maxZ = System.Math.Max(maxZ, line.PointA.Z);
                maxZ = System.Math.Max(maxZ, line.PointB.Z);
            }

            return Vector3D.Vec3Create(0.5 * (maxX + minX), 0.5 * (maxY + minY), 0.5 * (maxZ + minZ));
        }

        /// <summary>
        /// Returns the point on the nearest segment, measured in XY, along with that segment's
        /// unnormalised B - A direction. It returns null and a null direction when the target or
        /// the list is missing or the list is empty.
        /// </summary>
        public static Vector3D? GetNearestPoint(List<Line3D> sourceLines, Vector3D? toPoint, out Vector3D? direction)
        {
            direction = null;

            if (!toPoint.HasValue)
            {
                return null;
            }

            var toPointVec = toPoint.Value;

            if (sourceLines == null)
            {
                return null;
            }

            if (sourceLines.Count == 0)
            {
                return null;
            }

            // The search is seeded with the first segment's PointA. Since every segment's
            // projected point is at least as close, this seed only survives when no segment beats
            // it. The direction then comes from the first segment.
            var nearestPoint = sourceLines[0].PointA;
            double nearestDistance = Vector3D.Vec3SqrDistance(nearestPoint, toPointVec);
            Line3D nearestLine = sourceLines[0];

            foreach (var line in sourceLines)
            {
                var testPoint = line.GetNearestPoint2D(toPointVec);
                double testDistance= Vector3D.Vec3SqrDistance(testPoint, toPointVec);

                // The comparison is strict, so when two segments tie the earlier one is kept.
                if (nearestDistance > testDistance)
                {
                    nearestDistance = testDistance;
                    nearestPoint = testPoint;
                    nearestLine = line;
                }
            }

            direction = nearestLine.GetDirection();
            return nearestPoint;
        }

        /// <summary>
        /// Joins consecutive points into segments, so n points give n - 1 segments and a single
        /// point gives an empty list. The path must contain at least one point, because path[0] is
        /// read.
        /// </summary>
        public static List<Line3D> FromPath(List<Vector3D> path)
        {
            var result = new List<Line3D>(path.Count - 1);

            var previous = path[0];

            for (int id = 1; id < path.Count; id++)
            {
                var current = path[id];
                result.Add(new Line3D(previous, current));
                previous = current;
            }

            return result;
        }

        /// <summary>
        /// First chains the segments into polylines, joining endpoints within 0.00001. Each chain
        /// is smoothed and adaptively re-sampled, capped at six times its point count, and then
        /// split back into one segment list per chain.
        /// </summary>
        public static List<List<Line3D>> Interpolate(List<Line3D> sourceLines)
        {
            var interpolatedPolylines = Polyline.ToPolylines(sourceLines, 0.00001);

            var polylines = new List<Polyline>(interpolatedPolylines.Count);

            foreach (var communicatedPolyline in interpolatedPolylines)
            {
                // Chains shorter than 1 in length are dropped entirely and do not appear in the
                // result.
                if (communicatedPolyline.Length < 1)
                    continue;

                PolylineAdaptiveInterpolation.SmoothPoints(communicatedPolyline, 0.2);
                PolylineAdaptiveInterpolation.InterpolateAdaptive(communicatedPolyline, 0.5,
                                                                  communicatedPolyline.Count * 6);
                polylines.Add(communicatedPolyline);
            }

            return Polyline.ToLinesLists(polylines);
        }

        public Vector3D PointA
        {
            get;
            private set;
        }

        public Vector3D PointB
        {
            get;
            private set;
        }

        public Line3D(Vector3D pointA, Vector3D pointB)
        {
            PointA = pointA;
            PointB = pointB;
        }

        public Vector3D GetDirection()
        {
            return Vector3D.Vec3Create(PointB.X - PointA.X, PointB.Y - PointA.Y, PointB.Z - PointA.Z);
        }

        /// <summary>
        /// Projects the target onto the segment's line using only X and Y, so the target's Z does
        /// not affect the result. A segment shorter than Double.Epsilon in XY returns PointA, which
        /// avoids dividing by zero.
        /// </summary>
        public Vector3D GetNearestPoint2D(Vector3D toPoint)
        {
            double edgeX = PointB.X - PointA.X;
            double edgeY = PointB.Y - PointA.Y;

            double edgeSizeSqr = edgeX*edgeX + edgeY*edgeY;

            if (edgeSizeSqr < Double.Epsilon)
            {
                return PointA;
            }

            double vecX = PointA.X - toPoint.X;
            double vecY = PointA.Y - toPoint.Y;

            // t measures the projection along A→B in units of the edge length. With A (0,0), B
            // (10,0) and a target at (4,3), the vector is (-4,-3) and t = 40 / 100 = 0.4, giving
            // (4,0).
            double t = -(vecX * edgeX + vecY * edgeY) / edgeSizeSqr;

            return Vector3D.Vec3CreateBetweenClamped(PointA, PointB, t);
        }
    }
}
