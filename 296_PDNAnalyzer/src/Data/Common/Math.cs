/*
 * Collects numeric helpers shared across the data model. They cover triangle measures from three
 * points or three side lengths, points on a disc and turning angles, and max/min searches over
 * lists with skipped entries. There are also unit conversions between meters, millimetres, mils
 * and board coordinates, linear and logarithmic mapping to [0,1] with matching inverses, a
 * scalar-to-RGB colour map, integer-set overlap and contact checks, and fan triangulation of
 * convex polygons.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public static class Math
    {
        public const double RadToDeg = 180.0/System.Math.PI;

        /// <summary>
        /// A range wider than this switches LogNormalize and LogDenormalize from linear to
        /// logarithmic scaling.
        /// </summary>
        public const double LinearNormalizationThreshold = 1000.0;

        /// <summary>
        /// Computes the area from squared side lengths alone, with no square roots per side. For
        /// (0,0), (1,0), (0,1): ab = 1, bc = 2, ca = 1, sc = 2, and the area is 0.25 × √(8 - 4) =
        /// 0.5.
        /// </summary>
        public static double TriangleArea(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double ab = Vector3D.Vec3SqrDistance(pa, pb);
            double bc = Vector3D.Vec3SqrDistance(pb, pc);
            double ca = Vector3D.Vec3SqrDistance(pc, pa);
            double sc = ab + bc - ca;
            return 0.25*System.Math.Sqrt(4.0*ab*bc - sc*sc);
        }

        public static double DescribingCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double a = Vector3D.Vec3Distance(pa, pb);
            double b = Vector3D.Vec3Distance(pb, pc);
            double c = Vector3D.Vec3Distance(pc, pa);
            return DescribingCircleRadius(a, b, c);
        }

        /// <summary>
        /// This is the circumradius a·b·c / (4 × area), with the area taken from Heron's formula
        /// using the half perimeter p. Sides 3, 4, 5 give p = 6 and area 6, so the result is 60 /
        /// 24 = 2.5. Collinear points give a zero area, which divides by zero.
        /// </summary>
        public static double DescribingCircleRadius(double a, double b, double c)
        {
            double p = 0.5*(a + b + c);
            return 0.25*(a*b*c)/System.Math.Sqrt((p - a)*(p - b)*(p - c)*p);
        }

        public static double InscribedCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double a = Vector3D.Vec3Distance(pa, pb);
            double b = Vector3D.Vec3Distance(pb, pc);
            double c = Vector3D.Vec3Distance(pc, pa);
            return InscribedCircleRadius(a, b, c);
        }

        /// <summary>
        /// This is the inradius, the area divided by the half perimeter. Sides 3, 4, 5 give √(3 × 2
        /// × 1 / 6) = 1.
        /// </summary>
        public static double InscribedCircleRadius(double a, double b, double c)
        {
            double p = 0.5*(a + b + c);
            return System.Math.Sqrt((p - a)*(p - b)*(p - c)/p);
        }

        /// <summary>
        ///   Check is mum in range [minValue, maxValue]
        /// </summary>
        public static bool InRange(double minValue, double maxValue, double checkingValue)
        {
            return minValue <= checkingValue && checkingValue <= maxValue;
        }

        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double angle)
        {
            double cos = System.Math.Cos(angle);
            double sin = System.Math.Sin(angle);

            return GetOnDiscPoint(r, s, radius, sin, cos);
        }

        /// <summary>
        /// Returns an offset from the disc centre, not an absolute point. The result is radius ×
        /// (cos·r + sin·s), which traces a circle when r and s are perpendicular unit vectors
        /// spanning the disc.
        /// </summary>
        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double sin, double cos)
        {
            return Vector3D.Vec3Create(radius*(cos*r.X + sin*s.X), radius*(cos*r.Y + sin*s.Y),
                                       radius*(cos*r.Z + sin*s.Z));
        }

        /// <summary>
        /// return [0, PI] angle between line p0-p1 and p1-p2
        /// </summary>
        public static double GetAbsAtan2Angle(Vector3D p0, Vector3D p1, Vector3D p2)
        {
            double ux = p1.X - p0.X;
            double uy = p1.Y - p0.Y;

            double vx = p2.X - p1.X;
            double vy = p2.Y - p1.Y;

            // Uses atan2 of the XY cross product and dot product of the two steps, so Z is
            // ignored. A straight continuation gives 0, a right-angle turn gives π/2, and a full
            // reversal gives π.
            return System.Math.Abs(System.Math.Atan2(ux*vy - vx*uy, ux*vx + uy*vy));
        }

        /// <summary>
        /// Skips indices in exceptIndexes and returns the largest remaining value and its index. It
        /// returns null with index -1 when the list is empty or every index is excluded. On ties
        /// the first index wins, because the comparison is strict.
        /// </summary>
        public static double? FindMaxDouble(IList<double> doubles, HashSet<int> exceptIndexes, out int index)
        {
            double currentValue = 0.0;
            index = -1;

            for (int id = 0; id < doubles.Count; id++)
            {
                if (exceptIndexes.Contains(id))
                {
                    continue;
                }

                double val = doubles[id];
                if (index < 0 || currentValue < val)
                {
                    currentValue = val;
                    index = id;
                }
            }

            if (index >= 0)
            {
                return currentValue;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Ignores values above maxLookingDouble and returns the largest of the rest. The list
        /// needs at least one element, or two when ignoreFirst is set.
        /// </summary>
        public static double FindMaxDouble(IList<double> doubles, bool ignoreFirst, double maxLookingDouble, out int index)
        {
            int offset = ignoreFirst ? 1 : 0;

            // The seed element is taken without checking it against maxLookingDouble. If it
            // exceeds the limit and nothing else beats it, the seed is still returned.
            double maxValue = doubles[offset];
            index = offset;
            offset++;

            for (int vid = offset; vid < doubles.Count; vid++)
            {
                double currentVal = doubles[vid];
                if (currentVal > maxLookingDouble)
                {
                    continue;
                }

                if (maxValue >= currentVal)
                {
                    continue;
                }

                maxValue = currentVal;
                index = vid;
            }

            return maxValue;
        }

        /// <summary>
        /// The mirror of the maximum search. It ignores values below minLookingDouble, keeps the
        /// first index on ties, and also takes its seed element without checking the limit.
        /// </summary>
        public static double FindMinDouble(IList<double> doubles, bool ignoreFirst, double minLookingDouble, out int index)
        {
            int offset = ignoreFirst ? 1 : 0;

            double minValue = doubles[offset];
            index = offset;
            offset++;

            for (int vid = offset; vid < doubles.Count; vid++)
            {
                double currentVal = doubles[vid];
                if (currentVal < minLookingDouble)
                {
                    continue;
                }

                if (minValue <= currentVal)
                {
                    continue;
                }

                minValue = currentVal;
                index = vid;
            }

            return minValue;
        }

        /// <summary>
        /// Converts meters to coords at 10000 coords per mil. It floors at a tenth of a mil and
        /// then multiplies by 1000, so results are multiples of 1000. For example, 0.0254 m becomes
        /// 10000 × 1000 = 10,000,000 coords, which is 1000 mils.
        /// </summary>
        public static int ConvertMsToCoord(double m)
        {
            return (int)System.Math.Floor(m * 10000.0 / 0.0254) * 1000;
        }

        /// <summary>
        /// One millimetre gives 1 / 0.0254 ≈ 39.37 mils.
        /// </summary>
        public static double ConvertMMsToMil(double mm)
        {
            return mm / 0.0254;
        }

        public static int ConvertMilToCoord(double milValue)
        {
            // Uses the same 10000 coords per mil as ConvertCoordToMil, but rounds rather than
            // floors. For example, 1.23456 mils becomes 12346.
            return (int)System.Math.Round(milValue * 10000.0);
        }

        public static double ConvertCoordToMil(int coordValue)
        {
            return coordValue / 10000.0;
        }

        /// <summary>
        /// Maps min to 0 and max to 1, for example 5 in [0, 20] gives 0.25. A range narrower than
        /// Double.Epsilon returns 1 for any value.
        /// </summary>
        public static double LinearNormalize(double value, double min, double max)
        {
            if (max - min < Double.Epsilon)
                return 1.0;

            return (value - min)/(max - min);
        }

        /// <summary>
        /// Ranges up to 1000 wide fall through to the linear mapping. Wider ranges are shifted so
        /// that min becomes at least 1, making every log10 finite, and are then mapped on a log
        /// scale.
        /// </summary>
        public static double LogNormalize(double value, double min, double max)
        {
            if (max - min < Double.Epsilon)
                return 1.0;

            if (max - min > LinearNormalizationThreshold)
            {
                if (min < 0.0)
                {
                    // Everything is shifted by the same amount, so the value keeps its place
                    // relative to min and max. For example, min -5, max 1995 and value 0 become 5
                    // in [0, 2000], and then 6 in [1, 2001], giving log10 6 / log10 2001 ≈ 0.236.
                    value += -min;
                    max += -min;
                    min = 0;
                }

                if (min < 1.0)
                {
                    value += 1.0;
                    min += 1.0;
                    max += 1.0;
                }

                return (System.Math.Log10(value) - System.Math.Log10(min)) / (System.Math.Log10(max) - System.Math.Log10(min));
            }

            return LinearNormalize(value, min, max);
        }

        public static double LinearDenormalize(double value, double min, double max)
        {
            return min + value*(max - min);
        }

        /// <summary>
        /// The inverse of LogNormalize, with the same thresholds and shifts. A degenerate range
        /// returns max, which matches LogNormalize returning 1 for that range.
        /// </summary>
        public static double LogDenormalize(double value, double min, double max)
        {
            if (max - min < Double.Epsilon)
                return max;

            if (max - min > LinearNormalizationThreshold)
            {
                // Accumulates the same shifts LogNormalize applied to the value, so they can be
                // subtracted after exponentiating. For example, 0.236 in [-5, 1995] gives
                // 10^(0.236 × log10 2001) ≈ 6, minus 6, which is about 0.
                double denominator = 0;

                if (min < 0.0)
                {
                    denominator += -min;
                    max += -min;
                    min = 0;
                }

                if (min < 1.0)
                {
                    denominator += 1.0;
                    min += 1.0;
                    max += 1.0;
                }

                return System.Math.Pow(10, value*(System.Math.Log10(max) - System.Math.Log10(min)) + System.Math.Log10(min)) - denominator;
            }

            return LinearDenormalize(value, min, max);
        }

        /// <summary>
        /// index must be in range [0 - 1]
        /// </summary>
        public static bool CalculateColorRgbFromIndex(float index, ref float r, ref float g, ref float b)
        {
            // Indices outside [0, 1] return false and leave r, g and b unchanged.
            if (index < 0.0 || index > 1.0)
            {
                return false;
            }

            // Each channel is piecewise linear in the index. Index 0 gives (0, 0, 0.8), 0.25 gives
            // (0, 1, 1), 0.5 gives (0, 0.8, 0), 0.75 gives (1, 1, 0), and 1 gives (0.8, 0, 0).
            if (index < 0.5)
            {
                r = 0;
            }
            else if (index < 0.75)
            {
                r = 4f*index - 2.0f;
            }
            else if (index < 0.9f)
            {
                r = 1.0f;
            }
            else
            {
                r = -2f*index + 2.8f;
            }

            if (index < 0.25)
            {
                g = 4*index;
            }
            else if (index < 0.4f)
            {
                g = 1.0f;
            }
            else if (index < 0.5)
            {
                g = -2f*index + 1.8f;
            }
            else if (index < 0.6f)
            {
                g = 2*index - 0.2f;
            }
            else if (index < 0.75)
            {
                g = 1.0f;
            }
            else
            {
                g = -4*index + 4;
            }

            if (index < 0.1f)
            {
                b = 2.0f*index + 0.8f;
            }
            else if (index < 0.25)
            {
                b = 1.0f;
            }
            else if (index < 0.5)
            {
                b = -4.0f*index + 2.0f;
            }
            else
            {
                b = 0;
            }

            return true;
        }

        /// <summary>
        /// Loops over the smaller set and looks each element up in the larger one, so the cost
        /// follows the smaller set's size. Empty sets never intersect.
        /// </summary>
        public static bool IsSetsHasIntersections(HashSet<int> setA, HashSet<int> setB)
        {
            var smaller = setA.Count > setB.Count ? setB : setA;
            var bigger = setA.Count > setB.Count ? setA : setB;

            foreach (var point in smaller)
            {
                if (bigger.Contains(point))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Two sets count as touching when they share an element or when any neighbour of an
        /// element of the smaller set is in the larger set.
        /// </summary>
        public static bool IsSetsContacts(HashSet<int> setA, HashSet<int> setB, HashSet<int>[] allNeighbors)
        {
            if (IsSetsHasIntersections(setA, setB))
            {
                return true;
            }

            var smaller = setA.Count > setB.Count ? setB : setA;
            var bigger = setA.Count > setB.Count ? setA : setB;

            foreach (var point in smaller)
            {
                // allNeighbors is indexed by element value, so it must have an entry for every
                // integer in the smaller set.
                var pointNeighbors = allNeighbors[point];
                
                foreach (var neighbor in pointNeighbors)
                {
                    if (bigger.Contains(neighbor))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the elements of additionalSet to originalSet in place. Duplicates are absorbed by
        /// the set, and additionalSet is not changed.
        /// </summary>
        public static void CombineSets(HashSet<int> originalSet, HashSet<int> additionalSet)
        {
            foreach (int val in additionalSet)
            {
                originalSet.Add(val);
            }
        }

        /// <summary>
        /// Returns fan triangles sharing vertex 0. For example, 5 vertices give (0,1,2), (0,2,3)
        /// and (0,3,4). Two vertices give an empty list, and fewer than two make the capacity
        /// negative.
        /// </summary>
        public static List<List<int>> GetConvexTriangles(int verticesCount)
        {
            var result = new List<List<int>>(verticesCount - 2);

            for (int vid = 1; vid < verticesCount - 1; vid++)
            {
                result.Add(new List<int>() { 0, vid, vid + 1 });
            }

            return result;
        }
    }
}
