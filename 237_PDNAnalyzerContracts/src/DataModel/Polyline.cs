/*
 * Joins 3D line segments into polylines and reshapes them. ToPolylines turns each segment into a
 * two-point polyline, merges polylines whose ends meet until a pass merges nothing, then drops
 * too-short segments. Points is the live list, while FirstPoint, LastPoint, Count and IsClosed are
 * cached by Refresh, which the mutating methods call last; code that edits Points directly must
 * call Refresh itself. A polyline counts as closed when its ends match, and the smoothing and
 * interpolation methods then treat the first and last point as one, writing both together.
 */
using PDNAnalyzer.Contracts.Helpers;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel
{
    public class Polyline
    {
        private const double MaxLookingAngle = 3.1101767270538954;
        /// <summary>
        /// Passed to IsEqual as a squared tolerance, so points up to about 0.22 apart count as the
        /// same.
        /// </summary>
        private const double PointsComparisonEpsilon = 0.05;

        public static IList<Polyline> ToPolylines(IList<Line3D> lines, double minAvailSegmentLength)
        {
            IList<Polyline> polylines = new List<Polyline>(lines.Count);
            foreach (var line in lines)
            {
                polylines.Add(new Polyline(line));
            }

            // One pass can miss joins that only appear after an earlier join moved an end, so
            // passes repeat until the count stops dropping. Example: segments (0,0)-(1,0) and
            // (1,0)-(2,0) merge into one polyline in the first pass, and the second pass changes
            // nothing and ends the loop.
            int polylinesCount;
            do
            {
                polylinesCount = polylines.Count;
                SimplifyPolylines(polylines);
            } while (polylinesCount != polylines.Count);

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
                    {
                        continue;
                    }

                    // On a join polylines[i] absorbs polylines[j], which is removed; i steps back
                    // when j was before it so it still names the grown polyline, and j steps back
                    // so the element that slid into slot j is tried next.
                    if (polylines[i].TryToAddPolyline(polylines[j]))
                    {
                        polylines.RemoveAt(j);
                        if (i > j) i--;
                        j--;
                    }
                }
            }
        }

        public static List<Line3D> ToLines(IList<Polyline> polylines)
        {
            var lines = new List<Line3D>();
            foreach (var polyline in polylines)
            {
                lines.AddRange(polyline.ToLines());
            }

            return lines;
        }

        /// <summary>
        /// Tranforms polylines to Lists of lines
        /// </summary>
        /// <param name="polylines"></param>
        /// <returns></returns>
        public static List<List<Line3D>> ToLinesLists(IList<Polyline> polylines)
        {
            var linesLists = new List<List<Line3D>>(polylines.Count);

            foreach (var polyline in polylines)
            {
                linesLists.Add(polyline.ToLines());
            }

            return linesLists;
        }


        public List<Vector3D> Points { get; private set; }

        public Vector3D FirstPoint { get; private set; }
        public Vector3D LastPoint { get; private set; }
        public int Count { get; private set; }
        public bool IsClosed { get; private set; }



        public Polyline(Line3D line)
        {
            Points = new List<Vector3D>() { line.PointA, line.PointB };

            Refresh();
        }



        public List<Line3D> ToLines()
        {
            //Create lines from polyline points
            var lines = new Line3D[Points.Count - 1];
            // Segment j runs from point j to point j+1, so n points give n-1 lines and a single
            // point gives none.
            for (int i = 1; i < Points.Count; i++)
            {
                var j = i - 1;
                lines[j] = new Line3D(Points[j], Points[i]);
            }

            return new List<Line3D>(lines);
        }

        /// <summary>
        /// Needs at least one point; with a single point FirstPoint and LastPoint are the same, so
        /// IsClosed is true.
        /// </summary>
        public void Refresh()
        {
            Count = Points.Count;
            FirstPoint = Points[0];
            LastPoint = Points[Count - 1];

            IsClosed = FirstPoint.IsEqual(LastPoint, PointsComparisonEpsilon);
        }


        public void RemovePartsByLength(double minLength)
        {
            var sqrMinLeng = minLength * minLength;
            // Compares squared lengths against the squared limit. When a segment is too short its
            // end point is removed and i steps back, so the next point is measured from the same
            // kept point; the first point is never removed. Example: x = 0, 0.1, 0.3, 1 with
            // minLength 0.5 leaves 0 and 1.
            for (int i = 1; i < Points.Count; i++)
            {
                var s = Points[i - 1];
                var f = Points[i];
                var dx = s.X - f.X;
                var dy = s.Y - f.Y;
                var dz = s.Z - f.Z;
                if (dx * dx + dy * dy + dz * dz < sqrMinLeng)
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
            var copyPoints = new List<Vector3D>(Points);
            copyPoints.Reverse();
            return copyPoints;
        }

        /// <summary>
        /// Checks the four ways the ends can meet in a fixed order and applies the first match; the
        /// shared point is taken once, and the added points are reversed when their matching end
        /// faces the wrong way. The added polyline itself is left unchanged, so the caller has to
        /// drop it.
        /// </summary>
        public bool TryToAddPolyline(Polyline addedPolyline)
        {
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

        public void Interpolate()
        {
            if (Count < 3)
            {
                return;
            }

            const double step = 0.5;
            var count = Count - 1;

            // Inserts a midpoint after each original point; after each insertion the originals sit
            // at even indices, which is why idx is i * 2. With n points the list grows to 2n - 1.
            for (int i = 0; i < count; i++)
            {
                var idx = i * 2;
                var vec3 = Vector3D.Vec3CreateBetween(Points[idx], Points[idx + 1], step);
                Points.Insert(idx + 1, vec3);
            }

            // Each interior original point moves halfway toward the middle of its two new midpoint
            // neighbours; the open ends stay put. Example: (0,0),(2,2),(4,0) get midpoints (1,1)
            // and (3,1), and the middle point moves to (2,1.5).
            for (int i = 1; i < count; i++)
            {
                var idx = i * 2;
                var idxBefore = idx - 1;
                var idxAfter = idx + 1;
                Points[idx] = MovePointSmoothed(Points[idx], Points[idxBefore], Points[idxAfter]);
            }

            if (IsClosed)
            {
                // For a closed polyline the shared start/end point is smoothed with neighbours 1
                // and Count-2, skipping the duplicate, and written to both ends so it stays
                // closed.
                var pnt = MovePointSmoothed(Points[0], Points[1], Points[Points.Count - 2]);
                Points[0] = pnt;
                Points[Points.Count - 1] = pnt;
            }

            Refresh();
        }

        public void SmoothPoints(double smoothCoefficient)
        {
            // Open polylines skip both ends; closed ones start at 0, which also updates the
            // duplicate last point. Points are smoothed in order and in place, so each uses its
            // already moved predecessor.
            for (int i = Points.Count - 1, j = !IsClosed ? 1 : 0;  j < i ; j++)
            {
                SmoothPoint(j, smoothCoefficient);
            }
        }

        public void SmoothPoint(int pointNum, double smoothCoefficient)
        {
            // A closed polyline repeats its first point at the end, so it needs one more point to
            // give every point two distinct neighbours.
            int minCount = IsClosed ? 4 : 3;

            if (Count < minCount)
            {
                return;
            }

            Vector3D pA, pB;
            if (pointNum == 0)
            {
                if (!IsClosed)
                {
                    return;
                }

                pA = Points[Count - 2];
                pB = Points[pointNum + 1];
            }
            else if (Count - 1 == pointNum)
            {
                if (!IsClosed)
                {
                    return;
                }

                pA = Points[pointNum - 1];
                pB = Points[1];
            }
            else
            {
                pA = Points[pointNum - 1];
                pB = Points[pointNum + 1];
            }

            const double step = 0.5;
            var middle = Vector3D.Vec3CreateBetween(pA, pB, step);
            // smoothCoefficient sets how far the point moves toward its neighbours' midpoint: 0
            // keeps it, 1 puts it on the midpoint, 0.5 goes halfway.
            var sm = Vector3D.Vec3CreateBetween(Points[pointNum], middle, smoothCoefficient);

            if (pointNum == 0 || Count - 1 == pointNum)
            {
                Points[0] = sm;
                Points[Count - 1] = sm;
            }
            else
            {
                Points[pointNum] = sm;
            }

            Refresh();
        }

        public void InterpolateAdaptive(double interpolationCoefficient, int maxPointsCount)
        {
            if (Count < 3)
            {
                return;
            }

            if (Count >= maxPointsCount)
            {
                return;
            }


            // anglesAll holds one angle per point except the last, aligned with Points; entry 0 is
            // measured at the first point with Points[Count-2] and Points[1] as its neighbours.
            var anglesAll = new List<double>(Count - 1)
            {
                MathHelper.GetAbsAtan2Angle(Points[Count - 2], FirstPoint, Points[1])
            };

            for (int i = 1; i < Count - 1; i++)
            {
                anglesAll.Add(MathHelper.GetAbsAtan2Angle(Points[i - 1], Points[i], Points[i + 1]));
            }

            //Interpolation
            do
            {
                // Each step cuts the corner at idx; the loop ends when that angle is above
                // MaxLookingAngle, below interpolationCoefficient, or the point count reaches
                // maxPointsCount.
                var maxAngle = MathHelper.FindMaxDouble(anglesAll, !IsClosed, MaxLookingAngle, out var idx);

                //Max angle greater then loking angle
                if (maxAngle > MaxLookingAngle)
                {
                    return;
                }

                //Return is max angle below interpolation treshold
                if (maxAngle < interpolationCoefficient)
                {
                    return;
                }



                // The first point is also stored as the last, so both copies are removed and midP
                // is placed at both ends: the list becomes midP, ptAfter, ..., ptBefore, midP, and
                // the angle list gains the matching entries at the front and back. Count keeps its
                // cached value until Refresh, so Count - 1 still names the old last point.
                if (idx == 0)
                {
                    var ptBefore = Vector3D.Vec3CreateBetween(Points[Count - 2], Points[Count - 1], 0.5);
                    var ptAfter = Vector3D.Vec3CreateBetween(Points[0], Points[1], 0.5);
                    var midP = Vector3D.Vec3CreateBetween(Points[0], Vector3D.Vec3CreateBetween(ptAfter, ptBefore, 0.5), 0.5);

                    var angleAfter = MathHelper.GetAbsAtan2Angle(Points[Count - 2], ptBefore, midP);
                    var angleBeit = MathHelper.GetAbsAtan2Angle(midP, ptAfter, Points[1]);
                    var angleMid = MathHelper.GetAbsAtan2Angle(ptBefore, midP, ptAfter);

                    Points.RemoveAt(Count - 1);
                    Points.RemoveAt(0);
                    Points.Insert(0, ptAfter);
                    Points.Insert(0, midP);
                    Points.Add(ptBefore);
                    Points.Add(midP);

                    //Update angleList
                    anglesAll.RemoveAt(0);
                    anglesAll.Insert(0, angleBeit);
                    anglesAll.Insert(0, angleMid);
                    anglesAll.Add(angleAfter);
                }
                else
                {
                    // The corner is replaced by three points: one halfway toward each neighbour,
                    // and one halfway between the corner and the middle of those two; their angles
                    // replace the corner's entry so anglesAll stays aligned with Points.
                    var ptBefore = Vector3D.Vec3CreateBetween(Points[idx], Points[idx - 1], 0.5);
                    var ptAfter = Vector3D.Vec3CreateBetween(Points[idx], Points[idx + 1], 0.5);
                    var midP = Vector3D.Vec3CreateBetween(Points[idx], Vector3D.Vec3CreateBetween(ptAfter, ptBefore, 0.5), 0.5);

                    var angleBefore = MathHelper.GetAbsAtan2Angle(Points[idx - 1], ptBefore, midP);
                    var angleAfter = MathHelper.GetAbsAtan2Angle(midP, ptAfter, Points[idx + 1]);
                    var angleMid = MathHelper.GetAbsAtan2Angle(ptBefore, midP, ptAfter);

                    Points.RemoveAt(idx);
                    Points.InsertRange(idx, new List<Vector3D>() { ptBefore, midP, ptAfter });

                    //Update angleList
                    anglesAll.RemoveAt(idx);
                    anglesAll.InsertRange(idx, new List<double>() { angleBefore, angleMid, angleAfter });
                }
                // Each step adds two points, so the final count can pass maxPointsCount by one;
                // for example 9 points with a limit of 10 ends at 11.
                Refresh();

            } while (Count < maxPointsCount);
        }



        /// <summary>
        /// Moves pnt halfway toward the midpoint of its two neighbours.
        /// </summary>
        private Vector3D MovePointSmoothed(Vector3D pnt, Vector3D prevPoint, Vector3D nextPoint)
        {
            var midPoint = Vector3D.Vec3CreateBetween(prevPoint, nextPoint);
            return Vector3D.Vec3CreateBetween(pnt, midPoint);
        }


        public double Length
        {
            get
            {
                // Sums the squared distance of each consecutive pair; fewer than two points gives
                // 0.
                if (Points.Count < 2)
                {
                    return 0;
                }

               var summ = 0.0;
                var prev = Points[0];

                for (int i = 1; i < Points.Count; i++)
                {
                    var current = Points[i];
                    summ += Vector3D.Vec3SqrDistance(prev, current);
                    prev = current;
                }

                return summ;
            }
        }
    }
}
