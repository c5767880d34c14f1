/*
 * Joins loose line segments into polylines whose ends meet within 0.05, drops segments shorter
 * than a given length, and can smooth a polyline by repeated subdivision. ToPolylines drives the
 * merge: every line starts as a two-point polyline, and SimplifyPolylines repeatedly lets one
 * polyline absorb another through TryToAddPolyline until a full pass removes none. FirstPoint,
 * LastPoint, Count and IsClosed are cached by Refresh, so every change to Points has to be
 * followed by it.
 */
using System.Collections.Generic;
using PDNAnalyzer.Data.Common.VectorTypes;

namespace PDNAnalyzer.Data.Common
{
    public class Polyline
    {
        private const double PointsComparisonEpsilon = 0.05;

        public static IList<Polyline> ToPolylines(IList<Line3D> lines, double minAvailSegmentLength)
        {
            IList<Polyline> polylines = new List<Polyline>(lines.Count);
            foreach (var line in lines)
            {
                polylines.Add(new Polyline(line));
            }

            //Repeatly simplify polylines pool while it's possible
            int prevCnt;
            // A single pass can miss joins that become possible only after a polyline has grown,
            // so passes repeat until the count stops falling.
            do
            {
                prevCnt = polylines.Count;
                SimplifyPolylines(polylines);
            } while (prevCnt != polylines.Count);

            //Remove segments less than allowed, according to setted value
            foreach (var polyline in polylines)
            {
                polyline.RemovePartsByLength(minAvailSegmentLength);
            }

            return polylines;
        }

        private static void SimplifyPolylines(IList<Polyline> polylines)
        {
            for (int i = 0; i < polylines.Count; i++)
            {
                for (int j = 0; j < polylines.Count; j++)
                {
                    if (j == i)
                        continue;

                    // On success the absorbed polyline is removed; j-- rechecks the slot that
                    // shifted into position j, and i-- keeps i on the same polyline when the
                    // removed index was below it.
                    if (polylines[i].TryToAddPolyline(polylines[j]))
                    {
                        polylines.RemoveAt(j);
                        if (i > j)
                        {
                            i--;
                        }

                        j--;
                    }
                }
            }
        }

        public static List<Line3D> ToLines(IList<Polyline> polylines)
        {
            var res = new List<Line3D>();
            foreach (var polyline in polylines)
            {
                res.AddRange(polyline.ToLines());
            }

            return res;
        }

        public static List<List<Line3D>> ToLinesLists(IList<Polyline> polylines)
        {
            var res = new List<List<Line3D>>(polylines.Count);
            foreach (var polyline in polylines)
            {
                res.Add(polyline.ToLines());
            }

            return res;
        }

        public List<Vector3D> Points { get; private set; }
        public Vector3D FirstPoint { get; private set; }
        public Vector3D LastPoint { get; private set; }
        public int Count { get; private set; }
        public bool IsClosed { get; private set; }

        public Polyline(Line3D line)
        {
            Points = new List<Vector3D>() {line.PointA, line.PointB};
            Refresh();
        }

        public List<Line3D> ToLines()
        {
            // A polyline of n points gives n − 1 lines, and one left with a single point gives
            // none.
            Line3D[] lines = new Line3D[Points.Count - 1];
            for (int i = 1; i < Points.Count; i++)
            {
                int prevIndex = i - 1;

                lines[prevIndex] = new Line3D(Points[prevIndex], Points[i]);
            }
            return new List<Line3D>(lines);
        }

        public void Refresh()
        {
            Count = Points.Count;
            FirstPoint = Points[0];
            LastPoint = Points[Count - 1];
            // A polyline counts as closed when its ends lie within 0.05 of each other.
            IsClosed = FirstPoint.IsEqual(LastPoint, PointsComparisonEpsilon);
        }

        /// <summary>
        /// Removes the later point of any segment shorter than minLength and measures again from
        /// the same earlier point, so runs of short steps collapse; with points at x = 0, 0.3, 0.6,
        /// 1.5 and minLength 0.5, the 0.3 point is removed and the rest remain. The first point is
        /// never removed.
        /// </summary>
        public void RemovePartsByLength(double minLength)
        {
            double minLengthSq = minLength * minLength;
            for (int i = 1; i < Points.Count; i++)
            {
                var pntA = Points[i - 1];
                var pntB = Points[i];
                double dirX = pntA.X - pntB.X;
                double dirY = pntA.Y - pntB.Y;
                double dirZ = pntA.Z - pntB.Z;
                if (dirX * dirX + dirY * dirY + dirZ * dirZ < minLengthSq)
                {
                    Points.RemoveAt(i);
                    i--;
                }
            }

            Refresh();
        }

        public void AddPointsToTheTail(IList<Vector3D> newPoints)
        {
            Points.AddRange(newPoints);
            Refresh();
        }

        public void AddPointsToTheHead(IList<Vector3D> newPoints)
        {
            Points.InsertRange(0, newPoints);
            Refresh();
        }


        public List<Vector3D> GetReversedCopy()
        {
            var newPoints = new List<Vector3D>(Points);
            newPoints.Reverse();
            return newPoints;
        }

        public bool TryToAddPolyline(Polyline addedPolyline)
        {
            // In each case the shared end point is left out of the added points so it is not
            // duplicated; when both polylines meet end to end or start to start, the added
            // polyline is reversed first. The added polyline itself is not changed, and on false
            // neither is.
            if (LastPoint.IsEqual(addedPolyline.FirstPoint, PointsComparisonEpsilon))
            {
                AddPointsToTheTail(addedPolyline.Points.GetRange(1, addedPolyline.Count - 1));
                return true;
            }

            if (LastPoint.IsEqual(addedPolyline.LastPoint, PointsComparisonEpsilon))
            {
                AddPointsToTheTail(addedPolyline.GetReversedCopy().GetRange(1, addedPolyline.Count - 1));
                return true;
            }

            if (FirstPoint.IsEqual(addedPolyline.LastPoint, PointsComparisonEpsilon))
            {
                AddPointsToTheHead(addedPolyline.Points.GetRange(0, addedPolyline.Count - 1));
                return true;
            }

            if (FirstPoint.IsEqual(addedPolyline.FirstPoint, PointsComparisonEpsilon))
            {
                AddPointsToTheHead(addedPolyline.GetReversedCopy().GetRange(0, addedPolyline.Count - 1));
                return true;
            }

            return false;
        }

        public void Interpolate(int interpolationCoeff)
        {
            for (int i = 0; i < interpolationCoeff; i++)
            {
                Interpolate();
            }
        }

        /// <summary>
        /// Fewer than three points are left unchanged.
        /// </summary>
        public void Interpolate()
        {
            if (Count < 3)
                return;

            int prevCount = Count - 1;
            for (int i = 0; i < prevCount; i++)
            {
                int doubledIndex = i * 2;
                var newPoint = Vector3D.Vec3CreateBetween(Points[doubledIndex],
                    Points[doubledIndex + 1]);
                // After i insertions, original point i sits at index 2i, so the new midpoint goes
                // to 2i + 1 and three points become five with the originals at 0, 2 and 4.
                Points.Insert(doubledIndex + 1,
                    newPoint
                );
            }

            // Each interior original point moves halfway toward the midpoint of its two new
            // neighbors; the end points stay in place.
            for (int i = 1; i < prevCount; i++)
            {
                int doubledIndex = i * 2;

                int prevPointIdx = doubledIndex - 1;
                int nextPointIdx = doubledIndex + 1;

                Points[doubledIndex] = MovePointSmoothed(Points[doubledIndex], Points[prevPointIdx],
                    Points[nextPointIdx]);
            }

            if (IsClosed)
            {
                //Smoothing closed loop of polyline
                Vector3D avgPnt = MovePointSmoothed(Points[0], Points[1], Points[Points.Count - 2]);
                Points[0] = avgPnt;
                Points[Points.Count - 1] = avgPnt;
            }

            Refresh();
        }

        private Vector3D MovePointSmoothed(Vector3D pnt, Vector3D prevPoint, Vector3D nextPoint)
        {
            Vector3D siblingsMidpoint = Vector3D.Vec3CreateBetween(prevPoint, nextPoint);
            return Vector3D.Vec3CreateBetween(pnt, siblingsMidpoint);
        }

        public double Length
        {
            get
            {
                // Sums the distances between consecutive points, and is 0 for fewer than two
                // points.
                if (Points.Count < 2)
                    return 0;

                double length = 0;

                var prevPoint = Points[0];

                for (int i = 1; i < Points.Count; i++)
                {
                    var curPoint = Points[i];
                    length += Vector3D.Vec3Distance(prevPoint, curPoint);

                    prevPoint = curPoint;
                }

                return length;
            }
        }
    }
}
