using PDNAnalyzer.Contracts.DataModel;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.Helpers
{
    /// <summary>
    /// Unit conversions use 10000 internal coordinate units per mil, with 1 mil = 0.0254 mm.
    /// </summary>
    public static class MathHelper
    {
        public const double RadToDeg = 180 / Math.PI;
        public const int InternalUnits = 10000;
        public const int MilAccuracy = 1000;
        public const int MMAccuracy = 100000;
        public const double MMsInMil = 0.0254;

        /// <summary>
        /// Uses only squared side lengths: 16·Area² = 4ab − (a+b−c)². For a 3-4-5 triangle: a=9,
        /// b=16, c=25, giving 0.25·√(576−0)=6.
        /// </summary>
        public static double TriangleArea(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double a = Vector3D.Vec3SqrDistance(pa, pb);
            double b = Vector3D.Vec3SqrDistance(pb, pc);
            double c = Vector3D.Vec3SqrDistance(pc, pa);

            double Delta = a + b - c;
            return 0.25 * Math.Sqrt(4 * a * b - Delta * Delta);
        }

        /// <summary>
        /// Circumscribed circle radius via R = abc / (4·Area), with Heron's formula for the area.
        /// </summary>
        public static double DescribingCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double a = Vector3D.Vec3Distance(pa, pb);
            double b = Vector3D.Vec3Distance(pb, pc);
            double c = Vector3D.Vec3Distance(pc, pa);

            return DescribingCircleRadius(a, b, c);
        }

        public static double DescribingCircleRadius(double a, double b, double c)
        {
            double p = 0.5 * (a + b + c);
            // Collinear points make the denominator zero, so the result is infinity or NaN. For
            // 3-4-5: p=6, √36=6, giving 60/24=2.5.
            return 0.25 * a * b * c / Math.Sqrt((p - a) * (p - b) * (p - c) * p);
        }

        public static double InscribedCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            double a = Vector3D.Vec3Distance(pa, pb);
            double b = Vector3D.Vec3Distance(pb, pc);
            double c = Vector3D.Vec3Distance(pc, pa);

            return InscribedCircleRadius(a, b, c);
        }

        public static double InscribedCircleRadius(double a, double b, double c)
        {
            double p = 0.5 * (a + b + c);
            // Inradius r = √((p−a)(p−b)(p−c)/p). For 3-4-5: √(6/6)=1. A degenerate triangle gives
            // 0. All-zero sides give NaN.
            return Math.Sqrt((p - a) * (p - b) * (p - c) / p);
        }

        public static bool InRange(double minValue, double maxValue, double checkingValue) => minValue <= checkingValue && checkingValue <= maxValue;

        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double angle)
        {
            double cosA = Math.Cos(angle);
            double sinA = Math.Sin(angle);

            return GetOnDiscPoint(r, s, radius, sinA, cosA);
        }

        /// <summary>
        /// r and s are expected to be orthonormal vectors spanning the disc plane. The result is
        /// relative to the disc centre.
        /// </summary>
        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double sin, double cos)
        {
            return Vector3D.Vec3Create(
                    radius * (cos * r.X + sin * s.X),
                    radius * (cos * r.Y + sin * s.Y),
                    radius * (cos * r.Z + sin * s.Z));
        }

        /// <summary>
        /// Unsigned turn angle at p1 between segments p0→p1 and p1→p2 in the XY plane, in radians
        /// within [0, π]. Z is ignored.
        /// </summary>
        public static double GetAbsAtan2Angle(Vector3D p0, Vector3D p1, Vector3D p2) =>
            Math.Abs(Math.Atan2(
                (p1.X - p0.X) * (p2.Y - p1.Y) - (p2.X - p1.X) * (p1.Y - p0.Y),
                (p1.X - p0.X) * (p2.X - p1.X) + (p1.Y - p0.Y) * (p2.Y - p1.Y)));

        /// <summary>
        /// Returns null with index -1 when every index is excluded or the list is empty.
        /// </summary>
        public static double? FindMaxDouble(IList<double> doubles, HashSet<int> exceptIndexes, out int index)
        {
            double max = 0;
            index = -1;

            for (int i = 0; i < doubles.Count; ++i)
            {
                if (!exceptIndexes.Contains(i))
                {
                    var current = doubles[i];
                    // The index<0 test makes the first candidate win even when all values are
                    // negative.
                    if (index < 0 || max < current)
                    {
                        max = current;
                        index = i;
                    }
                }

            }

            return index >= 0 ? max : (double?)null;
        }

        /// <summary>
        /// Values above maxLookingDouble are skipped, except for the starting element, which is
        /// always accepted. An empty list, or a single-item list with ignoreFirst, throws.
        /// </summary>
        public static double FindMaxDouble(IList<double> doubles, bool ignoreFirst, double maxLookingDouble, out int index)
        {
            // calculate vertical axis max
            int start = ignoreFirst ? 1 : 0;
            double maxY = doubles[start];
            index = start;

            for (int i = start + 1; i < doubles.Count; ++i)
            {
                if (!(doubles[i] > maxLookingDouble) && maxY < doubles[i])
                {
                    maxY = doubles[i];
                    index = i;
                }
            }

            return maxY;
        }

        /// <summary>
        /// Mirror of FindMaxDouble: values below minLookingDouble are skipped, but the starting
        /// element is always taken.
        /// </summary>
        public static double FindMinDouble(IList<double> doubles, bool ignoreFirst, double minLookingDouble, out int index)
        {
            // calculate vertical axis min
            int start = ignoreFirst ? 1 : 0;
            double minY = doubles[start];
            index = start;

            for (int i = start + 1; i < doubles.Count; ++i)
            {
                if (!(doubles[i] < minLookingDouble) && minY > doubles[i])
                {
                    minY = doubles[i];
                    index = i;
                }
            }

            return minY;
        }

        /// <summary>
        /// Input in mm. The result is truncated to whole mil-internal units, then scaled by 1000.
        /// Large inputs overflow int.
        /// </summary>
        public static int ConvertMsToCoord(double m) => (int)Math.Floor(m * InternalUnits / MMsInMil) * MilAccuracy;
        public static double ConvertMMsToMil(double mm) => mm / MMsInMil;

        /// <summary>
        /// Rounds to the nearest coordinate unit: 1.23456 mil gives 12346.
        /// </summary>
        public static int ConvertMilToCoord(double milValue) => (int)Math.Round(milValue * InternalUnits);

        public static double ConvertCoordToMil(int coordValue) => coordValue / (double)InternalUnits;

        //Normalizes the value between 0-1 range
        public static double LinearNormalize(double value, double min, double max)
        {
            // A zero-width range maps every value to 1 instead of dividing by zero.
            if (max - min < Double.Epsilon)
            {
                return 1.0;
            }
            // Not clamped, so values outside [min, max] give results outside 0–1.
            return (value - min) / (max - min);
        }

        /// <summary>
        /// Normalizes the value between 0-1 range. 
        /// If min value is &lt; 0 the value and scale will be shifted in a way to exclude negative numbers from calculations.
        /// If min value is &lt; 1 the value and scale will be shifted in a way to exclude numbers &lt; 1 from calculations.
        /// Note that min and max values will be updated after shifting to represent the actual normalization scale used in calculations.
        /// </summary>
        /// <param name="value">Value to normalize</param>
        /// <param name="min">Minimum value of the scale ref</param>
        /// <param name="max">Max value of the scale ref</param>
        /// <returns>normalized value</returns>
        public static double LogNormalize(double value, double min, double max)
        {
            // handling overlapping limits
            if (max - min < Double.Epsilon)
            {
                return 1.0;
            }

            // handling negative values
            if (min < 0.0)
            {
                value += -min;
                max += -min;
                min = 0.0;
            }

            // handling values from 0 - 1
            if (min < 1.0)
            {
                value += 1.0;
                min += 1.0;
                max += 1.0;
            }

            return (Math.Log10(value) - Math.Log10(min)) / (Math.Log10(max) - Math.Log10(min));
        }

        //Converts the value between 0-1 range to the value within min;max range
        public static double LinearDenormalize(double value, double min, double max)
        {
            return min + value * (max - min);
        }

        /// <summary>
        /// Converts the value between 0-1 range to the log scaled value within min;max range
        /// If min value is &lt; 0 the value and scale will be shifted in a way to exclude negative numbers from calculations.
        /// If min value is &lt; 1 the value and scale will be shifted in a way to exclude numbers &lt; 1 from calculations.
        /// Shifting works in reverse comparend to LogNormalize. Meaning that scale will be shifted back and value will be shifted 
        /// back to correspond to actual denormalized value
        /// </summary>
        /// <param name="value">Normalized value</param>
        /// <param name="min">Minimum value of the scale</param>
        /// <param name="max">Max value of the scale</param>
        /// <returns>Denormalized value</returns>
        public static double LogDenormalize(double value, double min, double max)
        {
            // handling overlapping limits
            if (max - min < Double.Epsilon)
            {
                // A collapsed range returns max. LogNormalize returns 1 for the same case, so a
                // round trip gives the limit back.
                return max;
            }


            // The shift must reproduce LogNormalize's steps exactly, in the same order, so
            // denormalizing inverts normalizing.
            double shift = 0;
            // handling negative values
            if (min < 0.0)
            {
                shift += -min;
                max += -min;
                min = 0.0;
            }

            //handling values from 0 - 1
            if (min < 1.0)
            {
                shift += 1.0;
                min += 1.0;
                max += 1.0;
            }

            // The exponent interpolates between log min and log max. Subtracting the shift undoes
            // the offset: 0.747 on -5..5 gives ≈0.
            return Math.Pow(10, value * (Math.Log10(max) - Math.Log10(min)) + Math.Log10(min)) - shift;
        }
        // This function calculate a color index rgb from index & return true.
        // If there is error on args index, return false.
        public static bool CalculateColorRgbFromIndex(float index, ref float r, ref float g, ref float b)
        {
            // Out-of-range input leaves r, g and b unchanged.
            if (index < 0 || index > 1f)
            {
                return false;
            }

            // Get R
            if (index < 0.5f)
            {
                r = 0;
            }
            else if (index < 0.75f)
            {
                r = 4 * index - 2;
            }
            else if (index < 0.9f)
            {
                r = 1;
            }
            else
            {
                r = -2 * index + 2.8f;
            }

            // Get G
            if (index < 0.25f)
            {
                g = 4 * index;
            }
            else if (index < 0.4f)
            {
                g = 1;
            }
            else if (index < 0.5f)
            {
                g = -2 * index + 1.8f;
            }
            else if (index < 0.6f)
            {
                g = 2 * index - 0.2f;
            }
            else if (index < 0.75f)
            {
                g = 1;
            }
            else
            {
                g = -4 * index + 4;
            }

            // Get B
            if (index < 0.1f)
            {
                b = 2 * index + 0.8f;
            }
            else if (index < 0.25f)
            {
                b = 1;
            }
            else if (index < 0.5f)
            {
                b = -4 * index + 2;
            }
            else
            {
                b = 0;
            }

            return true;
        }

        /// <summary>
        /// Iterates the smaller set, so the cost is set by the smaller count.
        /// </summary>
        public static bool IsSetsHasIntersections(HashSet<int> setA, HashSet<int> setB)
        {
            HashSet<int> small = setA.Count > setB.Count ? setB : setA;
            HashSet<int> big = setA.Count > setB.Count ? setA : setB;

            foreach (int k in small)
            {
                if (big.Contains(k))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True if the sets share an element or any member of the smaller set has a neighbour in
        /// the larger. allNeighbors must cover every member index.
        /// </summary>
        public static bool IsSetsContacts(HashSet<int> setA, HashSet<int> setB, HashSet<int>[] allNeighbors)
        {
            if (IsSetsHasIntersections(setA, setB)) return true;
            HashSet<int> small = setA.Count > setB.Count ? setB : setA;
            HashSet<int> big = setA.Count > setB.Count ? setA : setB;

            foreach (int k in small)
            {
                foreach (int i in allNeighbors[k])
                {
                    if (big.Contains(i))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static void CombineSets(HashSet<int> originalSet, HashSet<int> additionalSet)
        {
            foreach (int j in additionalSet)
            {
                originalSet.Add(j);
            }
        }

        /// <summary>
        /// Fan triangulation from vertex 0, valid for convex polygons only. 5 vertices give
        /// {0,1,2}, {0,2,3}, {0,3,4}. Fewer than 2 vertices throws because of the negative
        /// capacity.
        /// </summary>
        public static List<List<int>> GetConvexTriangles(int verticesCount)
        {
            List<List<int>> result = new List<List<int>>(verticesCount - 2);

            for (int i = 1; i < verticesCount - 1; i++)
            {
                result.Add(new List<int> { 0, i, i + 1 });
            }

            return result;
        }

        /// <summary>
        /// Rounds half away from zero, so 2.5 gives 3 and -2.5 gives -3.
        /// </summary>
        private static double Round(double num)
        {
            if (num > 0)
            {
                return Math.Floor(num + 0.5);
            }
            else
            {
                return Math.Ceiling(num - 0.5);
            }
        }

        /// <summary>
        /// Rounds only the fractional part to 0.001, keeping the integer part exact. 1.23456 gives
        /// 1.235.
        /// </summary>
        public static double GetMilAccuracy(double d) =>
            Round((d - (long)d) * MilAccuracy) / MilAccuracy + (long)d;

        public static double FahrenheitToKelvin(double fahrenheit) => (fahrenheit - 32) * 5 / 9 + 273.15;

        public static double CoordToMils(this int argC) =>
            GetMilAccuracy(1.0 * argC / InternalUnits);


        public static double CoordToInches(int argC) => (double)argC / InternalUnits / 1000;

        public static double CoordToMMs(int argC) =>
            GetMMAccuracy(MMsInMil * argC / InternalUnits);

        /// <summary>
        /// Convert.ToInt32 uses banker's rounding, so 0.00005 mil (0.5 units) gives 0. It throws on
        /// int overflow.
        /// </summary>
        public static int MilsToCoord(double argM) => Convert.ToInt32(MilsToRealCoord(argM));

        public static double MilsToRealCoord(double argM) => argM * InternalUnits;

        /// <summary>
        /// Same rounding as GetMilAccuracy, but to 0.00001 mm.
        /// </summary>
        public static double GetMMAccuracy(double d) =>
            Round((d - (long)d) * MMAccuracy) / MMAccuracy + (long)d;

        /// <summary>
        /// Clamps to 0..100. NaN passes through unchanged.
        /// </summary>
        public static double ValidatePercentValue(this double value)
        {
            if (value < 0)
            {
                value = 0;
            }

            if (value > 100)
            {
                value = 100;
            }

            return value;
        }

        /// <summary>
        /// Converts x, y and the diameter from coordinates to mils.
        /// </summary>
        public static ObjectPosition GetObjectPosition(int x, int y, int diameter)
        {
            ObjectPosition objectPosition = new ObjectPosition();

            objectPosition.CenterXInMils = PcbHelper.CoordToMil(x);
            objectPosition.CenterYInMils = PcbHelper.CoordToMil(y);
            objectPosition.CenterZInMils = 0;
            objectPosition.RadiusInMils = PcbHelper.CoordToMil(diameter) / 2.0;
            objectPosition.RadiusSqrInMils = objectPosition.RadiusInMils * objectPosition.RadiusInMils;

            objectPosition.BoundingBox = new BoundingBox();
            objectPosition.BoundingBox.AddPoint(objectPosition.CenterXInMils - objectPosition.RadiusInMils, objectPosition.CenterYInMils - objectPosition.RadiusInMils, 0);
            objectPosition.BoundingBox.AddPoint(objectPosition.CenterXInMils + objectPosition.RadiusInMils, objectPosition.CenterYInMils + objectPosition.RadiusInMils, 0);

            return objectPosition;
        }
    }
}
