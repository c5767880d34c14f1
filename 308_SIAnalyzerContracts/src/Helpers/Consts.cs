/*
 * Shared constants live in Consts and its nested static classes, and MathHelper holds stateless
 * routines for geometry, unit conversion, normalization, colour gradients and integer sets. The
 * conversions share one scale: InternalUnits (10000) coordinate units per mil, with MMsInMil
 * (0.0254) linking millimetres and mils. Each normalize method is undone by its denormalize
 * partner when both get the same min and max. Apart from GetObjectPosition, which calls PcbHelper,
 * every method works only on its arguments.
 */
using System;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Primitives;

namespace SIAnalyzer.Contracts.Helpers
{
    /// <summary>
    /// Holds only compile-time constants: names, file and folder names, tolerances and defaults,
    /// grouped by area in nested static classes.
    /// </summary>
    public class Consts
    {
        public const string ProjectName = "SI Analyzer by Keysight";
        public const string DocKind = "SIAKeysight";
        public const string ServerName = "SIAnalyzerKeysight";
        public const string SIServerPanelName = "SiaKeysightPanelView";

        public const string RegularPCBDocExtension = ".pcbdoc";
        public const string RegularSiaKeysightDocExtension = ".sik";
        public const string ResultJsonFile = "results.json";
        public const string ResultsFolder = "solver_results";

        public const string DefaultMeasurementSystem = "mil";

        public const double Tolerance = 0.000001;
        public const double Tolerance2 = 0.000000001;
        public const double Tolerance3 = 0.000000000000001;
        public const double ProbeLocationChangeToleranceSquared = 9e+10;
        public const string PcbScreenshotImagesFolder = "screenshots";
        public const string PcbScreenshotImageFileExtension = ".jpg";
        public const string ReportImagesFolderName = "Images";
        /// <summary>
        /// Default TDR time window in seconds: start 1 ns, end 10 ns, delay 5 ns.
        /// </summary>
        public const double DefaultTdrStartTimeSec = 1e-9;
        public const double DefaultTdrEndTimeSec = 1e-8;
        public const double DefaultTdrDelaySec = 5e-9;

        public static class Generation
        {
            public const string ODBServerName = "ODB";
            public const string ODBOutputTempFolder = "ODBTemp";
            public const string ODBCacheFileName = "OdbCache.cfg";
            public const string OutputFolder = "SiAnalyzerByKeysight_Output";
            public const string OdbDirectoryName = "odb";
            public const string TdrInputSparamsFileName = "sparams.csv";
            public const char DiffPairNetsSeparator = ';';
        }
        public static class Licensing
        {
            public const string TechSet = "Melnotro_Designer_Signal_Analyzer_by_Keysight";
        }

        public static class GlobalCommand
        {
            public const string UndoCommand = "Undo";
            public const string RedoCommand = "Redo";
        }

        public static class Report
        {
            public const string ReportsCollectionFolderName = "HTMLReport";
            public const string ReportsTempFolderName = "Temp";
            public const string PcbDocumentTypeName = "PCB";
            public const string PassLabel = "Pass";
            public const string FailLabel = "Fail";
            public const double MaximumFrequency = 20.0d;
        }

        public static class BoundaryChart
        {
            public const double LowerBoundary = -30;
            public const double MaxFrequencyRange = 20;
            public const double MinLowerBoundary = -25;
            public const double BoundarySpaceStep = -5;
        }

        public static class ReportSettings
        {
            public const string SectionName = "ReportSettings";
            public const string LayerStackUp = "LayerStackup";
            public const string NetsResults = "NetsResults";
            public const string Impedance = "Impedance";
            public const string Delay = "Delay";
            public const string Crosstalk = "Crosstalk";
            public const string InsertionLosses = "InsertionLosses";
            public const string InsertionLossesMagnitude = "InsertionLossesMagnitude";
            public const string InsertionLossesPhase = "InsertionLossesPhase";
            public const string ReturnLosses = "ReturnLosses";
            public const string ReturnLossesMagnitude = "ReturnLossesMagnitude";
            public const string ReturnLossesPhase = "ReturnLossesPhase";
            public const string TimeDomainReflections = "TimeDomainReflections";
        }
    }

    public static class MathHelper
    {
        /// <summary>
        /// Multiplying radians by this gives degrees, e.g. π becomes 180.
        /// </summary>
        public const double RadToDeg = 180.0 / System.Math.PI;
        /// <summary>
        /// Coordinate units per mil: ConvertMilToCoord multiplies by this and ConvertCoordToMil
        /// divides by it. MilAccuracy is 1000 and MMAccuracy is 100000.
        /// </summary>
        public const int InternalUnits = 10000;
        public const int MilAccuracy = InternalUnits / 10;
        public const int MMAccuracy = MilAccuracy * 100;
        public const double MMsInMil = 0.0254;


        /// <summary>
        /// Works from squared side lengths. By the law of cosines d = 2·|AB|·|BC|·cos B, so 4ab −
        /// d² = (2·|AB|·|BC|·sin B)², and a quarter of its root is the area. Example:
        /// (0,0,0),(3,0,0),(0,4,0) gives a=9, b=25, c=16, d=18, √(900−324)=24, area 6. Collinear
        /// points give a radicand of zero.
        /// </summary>
        public static double TriangleArea(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            var a = Vector3D.Vec3SqrDistance(pa, pb);
            var b = Vector3D.Vec3SqrDistance(pb, pc);
            var c = Vector3D.Vec3SqrDistance(pc, pa);

            var d = a + b - c;
            return 0.25 * System.Math.Sqrt(4.0 * a * b - d * d);
        }

        /// <summary>
        /// Metres ×1000 gives mm, ÷0.0254 gives mil, and ×10000 gives coordinates. The int cast
        /// truncates toward zero, so 0.001 m becomes 393700.787… and then 393700.
        /// </summary>
        public static int FromMetersToInternalCoords(double value)
        {
            return (int)(value * 1000 * InternalUnits / MMsInMil);
        }

        /// <summary>
        /// The formula is symmetric in its sides, so the order in which the three distances are
        /// passed does not matter.
        /// </summary>
        public static double DescribingCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            var c = Vector3D.Vec3Distance(pa, pb);
            var a = Vector3D.Vec3Distance(pb, pc);
            var b = Vector3D.Vec3Distance(pc, pa);

            return DescribingCircleRadius(c, a, b);
        }

        /// <summary>
        /// Circumradius R = abc / (4·Area), with Heron's area √(p(p−a)(p−b)(p−c)). Example 3,4,5:
        /// p=6, area 6, R = 60/24 = 2.5. A degenerate triangle divides by a zero area.
        /// </summary>
        public static double DescribingCircleRadius(double a, double b, double c)
        {
            // https://en.wikipedia.org/wiki/Circumscribed_circle#Triangle_centers
            var p = 0.5 * (a + b + c);
            return 0.25 * a * b * c / System.Math.Sqrt((p - a) * (p - b) * (p - c) * p);
        }

        public static double InscribedCircleRadius(Vector3D pa, Vector3D pb, Vector3D pc)
        {
            var c = Vector3D.Vec3Distance(pa, pb);
            var a = Vector3D.Vec3Distance(pb, pc);
            var b = Vector3D.Vec3Distance(pc, pa);

            return InscribedCircleRadius(c, a, b);
        }

        /// <summary>
        /// Inradius r = Area / p, written as one root. Example 3,4,5: √(3·2·1/6) = 1.
        /// </summary>
        public static double InscribedCircleRadius(double a, double b, double c)
        {
            // https://en.wikipedia.org/wiki/Incircle_and_excircles_of_a_triangle
            var p = 0.5 * (a + b + c);
            return System.Math.Sqrt((p - a) * (p - b) * (p - c) / p);
        }

        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public static bool InRange(double minValue, double maxValue, double checkingValue)
        {
            return minValue <= checkingValue && checkingValue <= maxValue;
        }

        /// <summary>
        /// Returns radius·(cos·r + sin·s), relative to the origin with no centre added. It traces a
        /// circle only when r and s are orthogonal unit vectors. Angle 0 gives radius·r.
        /// </summary>
        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double angle)
        {
            var cos = System.Math.Cos(angle);
            var sin = System.Math.Sin(angle);
            return GetOnDiscPoint(r, s, radius, sin, cos);
        }

        /// <summary>
        /// Lets a caller pass a sine and cosine it has already computed.
        /// </summary>
        public static Vector3D GetOnDiscPoint(Vector3D r, Vector3D s, double radius, double sin, double cos)
        {
            double X = radius * (cos * r.X + sin * s.X);
            double Y = radius * (cos * r.Y + sin * s.Y);
            double Z = radius * (cos * r.Z + sin * s.Z);
            return Vector3D.Vec3Create(X, Y, Z);
        }

        /// <summary>
        /// Gives the turning angle between segments p0→p1 and p1→p2 in the XY plane, ignoring Z, as
        /// |atan2(cross, dot)| in [0, π]. Going straight on gives 0 and a reversal gives π.
        /// Example: (0,0),(1,0),(1,1) gives cross 1, dot 0, so π/2.
        /// </summary>
        public static double GetAbsAtan2Angle(Vector3D p0, Vector3D p1, Vector3D p2)
        {
            var sx = p1.X - p0.X;
            var sy = p1.Y - p0.Y;
            var tx = p2.X - p1.X;
            var ty = p2.Y - p1.Y;

            return System.Math.Abs(System.Math.Atan2(sx * ty - tx * sy, sx * tx + sy * ty));
        }

        /// <summary>
        /// While index is −1 the first eligible value is always taken, so the starting 0.0 never
        /// wins over negative data. Ties keep the earliest index. Returns null with index −1 when
        /// the list is empty or every index is excluded. Example: [3,7,7] excluding {1} returns 7
        /// at index 2.
        /// </summary>
        public static double? FindMaxDouble(IList<double> doubles, HashSet<int> exceptIndexes, out int index)
        {
            var result = 0.0;
            index = -1;
            for (var i = 0; i < doubles.Count; i++)
            {
                if (exceptIndexes.Contains(i))
                {
                    continue;
                }

                var currentDouble = doubles[i];
                if (index >= 0 && result >= currentDouble)
                {
                    continue;
                }

                result = currentDouble;
                index = i;
            }

            return index < 0 ? null : (double?)result;
        }

        /// <summary>
        /// The seed doubles[startIndex] is taken without checking the cap, so it may exceed
        /// maxLookingDouble. Only later items are filtered. Indexing throws if the list has too few
        /// items. Example: [5,2,9,4], ignoreFirst, cap 8: seed 2 at index 1, 9 skipped, result 4 at
        /// index 3.
        /// </summary>
        public static double FindMaxDouble(IList<double> doubles, bool ignoreFirst, double maxLookingDouble, out int index)
        {
            var startIndex = ignoreFirst ? 1 : 0;
            var result = doubles[startIndex];
            index = startIndex;
            startIndex++;

            for (var i = startIndex; i < doubles.Count; i++)
            {
                var currentDouble = doubles[i];
                if (currentDouble > maxLookingDouble)
                {
                    continue;
                }

                if (result >= currentDouble)
                {
                    continue;
                }

                result = currentDouble;
                index = i;
            }

            return result;
        }

        /// <summary>
        /// Mirrors the capped maximum: the seed is taken without checking the floor, later items
        /// below minLookingDouble are skipped, and ties keep the earliest index.
        /// </summary>
        public static double FindMinDouble(IList<double> doubles, bool ignoreFirst, double minLookingDouble, out int index)
        {
            var startIndex = ignoreFirst ? 1 : 0;
            var result = doubles[startIndex];
            index = startIndex;
            startIndex++;

            for (var i = startIndex; i < doubles.Count; i++)
            {
                var currentDouble = doubles[i];
                if (currentDouble < minLookingDouble)
                {
                    continue;
                }

                if (result <= currentDouble)
                {
                    continue;
                }

                result = currentDouble;
                index = i;
            }

            return result;
        }

        /// <summary>
        /// Floors m·10000/0.0254 to a whole number and multiplies by MilAccuracy, so the result is
        /// always a multiple of 1000. Example: 0.001 gives 393.7 → 393 → 393000, whereas
        /// FromMetersToInternalCoords gives 393700. Flooring moves negative values away from zero.
        /// </summary>
        public static int ConvertMsToCoord(double m)
        {
            return (int)System.Math.Floor(m * 10000.0 / MMsInMil) * MilAccuracy;
        }

        /// <summary>
        /// Example: 0.254 mm gives 10 mil.
        /// </summary>
        public static double ConvertMMsToMil(double mm)
        {
            return mm / MMsInMil;
        }

        /// <summary>
        /// Rounds to the nearest coordinate, with midpoints going to even under Math.Round's
        /// default. Example: 2.5 mil gives 25000.
        /// </summary>
        public static int ConvertMilToCoord(double milValue)
        {
            return (int)System.Math.Round(milValue * InternalUnits);
        }

        /// <summary>
        /// Exact inverse of the scale, with no rounding.
        /// </summary>
        public static double ConvertCoordToMil(int coordValue)
        {
            return coordValue / (double)InternalUnits;
        }

        /// <summary>
        /// Maps min to 0 and max to 1 without clamping. A range where max ≤ min returns 1. Example:
        /// 15 in [10,20] gives 0.5.
        /// </summary>
        public static double LinearNormalize(double value, double min, double max)
        {
            if ((max - min) < double.Epsilon)
            {
                return 1.0;
            }

            return (value - min) / (max - min);
        }

        /// <summary>
        /// Shifts value, min and max together so the smallest is at least 1, then measures the
        /// value's fraction of the range in log10 space. Example: 3 in [−2,8] shifts by 2 and then
        /// by 1 to 6 in [1,11], giving log10 6 / log10 11 ≈ 0.747.
        /// </summary>
        public static double LogNormalize(double value, double min, double max)
        {
            if ((max - min) < double.Epsilon)
            {
                return 1.0;
            }

            // Need to get value >= 1
            if (min < 0)
            {
                value += -min;
                max += -min;
                min = 0;
            }

            // Log10(1) = 0 - for normalizing need to get up from zero position
            if (min < 1)
            {
                value += 1;
                min += 1;
                max += 1;
            }

            return (System.Math.Log10(value) - System.Math.Log10(min)) / (System.Math.Log10(max) - System.Math.Log10(min));
        }

        /// <summary>
        /// Inverse of LinearNormalize. It has no range guard, so min == max returns min.
        /// </summary>
        public static double LinearDenormalize(double value, double min, double max)
        {
            return min + value * (max - min);
        }

        /// <summary>
        /// Applies the same shifts as LogNormalize and sums them in addingValue, then subtracts
        /// that total after exponentiating. Example: 0.747 with [−2,8] gives addingValue 3,
        /// 10^(0.747·log10 11) ≈ 6, so 3. For a degenerate range it returns max.
        /// </summary>
        public static double LogDenormalize(double value, double min, double max)
        {
            if ((max - min) < double.Epsilon)
            {
                return max;
            }

            var addingValue = 0.0;
            // Need to get value >= 1
            if (min < 0)
            {
                addingValue += -min;
                max += -min;
                min = 0;
            }

            // Log10(1) = 0 - for normalizing need to get up from zero position
            if (min < 1)
            {
                addingValue += 1;
                min += 1;
                max += 1;
            }

            var result = System.Math.Pow(10.0, (value * (System.Math.Log10(max) - System.Math.Log10(min))) + System.Math.Log10(min)) - addingValue;

            return result;
        }

        /// <summary>
        /// Calculate RGB color from index
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="r">red color</param>
        /// <param name="g">green color</param>
        /// <param name="b">blue color</param>
        /// <param name="isTwoSidedGradient">two-sided gradient</param>
        /// <returns>is calculated successfully</returns>
        /// <remarks>Should be careful with comparing floats :)</remarks>
        public static bool CalculateColorRgbFromIndex(float index, ref float r, ref float g, ref float b, bool isTwoSidedGradient = false)
        {
            // An index outside [0,1] returns false and leaves r, g and b untouched. Single-sided
            // output runs dark blue (0,0,0.8) → cyan at 0.25 → green → yellow at 0.75 → red
            // (0.8,0,0) at 1. The two-sided branch matches it except that b is not assigned for
            // index ≥ 0.5, so the caller's incoming b is kept.
            if (index < 0 || index > 1.0)
            {
                return false;
            }

            // First calculate the colors for double sided gradient
            if (isTwoSidedGradient)
            {
                // For red color
                if (index < 0.5)
                    r = 0;
                else if (index < 0.75)
                    r = 4.0f * index - 2.0f;
                else if (index < 0.9)
                    r = 1;
                else
                    r = -2f * index + 2.8f;
                // For green color
                if (index < 0.25)
                    g = 4.0f * index;
                else if (index < 0.4)
                    g = 1;
                else if (index < 0.5)
                    g = -2.0f * index + 1.8f;
                else if (index < 0.6)
                    g = 2.0f * index - 0.2f;
                else if (index < 0.75)
                    g = 1;
                else
                    g = -4f * index + 4;
                // For blue color
                if (index < 0.1)
                    b = 2.0f * index + 0.8f;
                else if (index < 0.25)
                    b = 1;
                else if (index < 0.5)
                    b = -4f * index + 2;
            }
            else // Now for single sided...
            {
                // For red color
                if (index < 0.5)
                    r = 0;
                else if (index < 0.75)
                    r = 4.0f * index - 2.0f;
                else if (index < 0.9)
                    r = 1;
                else
                    r = -2f * index + 2.8f;
                // For green color
                if (index < 0.25)
                    g = 4.0f * index;
                else if (index < 0.4)
                    g = 1;
                else if (index < 0.5)
                    g = -2.0f * index + 1.8f;
                else if (index < 0.6)
                    g = 2.0f * index - 0.2f;
                else if (index < 0.75)
                    g = 1;
                else
                    g = -4f * index + 4f;
                // For blue color
                if (index < 0.1)
                    b = 2.0f * index + 0.8f;
                else if (index < 0.25)
                    b = 1;
                else if (index < 0.5)
                    b = -4f * index + 2f;
                else
                    b = 0;
            }

            return true;
        }

        /// <summary>
        /// Scans the smaller set against the larger one, so the lookups are bounded by the smaller
        /// count. On equal counts setA is scanned. An empty set gives false.
        /// </summary>
        public static bool IsSetsHasIntersections(HashSet<int> setA, HashSet<int> setB)
        {
            var smallSet = setA.Count > setB.Count ? setB : setA;
            var bigSet = setA.Count > setB.Count ? setA : setB;

            foreach (var item in smallSet)
            {
                if (bigSet.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the sets share an item, or when any item of the smaller set has a neighbour in
        /// the larger set. Only the smaller set's neighbour lists are consulted. Every scanned item
        /// must be a valid index into allNeighbors.
        /// </summary>
        public static bool IsSetsContacts(HashSet<int> setA, HashSet<int> setB, HashSet<int>[] allNeighbors)
        {
            if (IsSetsHasIntersections(setA, setB))
            {
                return true;
            }

            var smallSet = setA.Count > setB.Count ? setB : setA;
            var bigSet = setA.Count > setB.Count ? setA : setB;

            foreach (var item in smallSet)
            {
                var neighbors = allNeighbors[item];
                foreach (var neighbor in neighbors)
                {
                    if (bigSet.Contains(neighbor))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// In-place union into originalSet. HashSet.Add ignores duplicates, and additionalSet is
        /// not changed.
        /// </summary>
        public static void CombineSets(HashSet<int> originalSet, HashSet<int> additionalSet)
        {
            foreach (var item in additionalSet)
            {
                originalSet.Add(item);
            }
        }

        /// <summary>
        /// Fan triangulation from vertex 0: (0,i,i+1) for each i, giving verticesCount−2 triangles.
        /// It suits convex, ordered polygons. Example: 5 gives [0,1,2],[0,2,3],[0,3,4]. A count
        /// below 2 makes the capacity negative, which the List constructor rejects.
        /// </summary>
        public static List<List<int>> GetConvexTriangles(int verticesCount)
        {
            var triangles = new List<List<int>>(verticesCount - 2);

            for (var i = 1; i < verticesCount - 1; i++)
            {
                triangles.Add(new List<int>() { 0, i, i + 1 });
            }

            return triangles;
        }

        /// <summary>
        /// Rounds half away from zero, so 2.5 gives 3 and −2.5 gives −3.
        /// </summary>
        private static double Round(double num) => num > 0 ? Math.Floor(num + 0.5) : Math.Ceiling(num - 0.5);

        /// <summary>
        /// Rounds only the fractional part, split off by truncating to long, to three decimals and
        /// adds the integer part back. Example: 12.34567 → 345.67 → 346 → 12.346.
        /// </summary>
        public static double GetMilAccuracy(double d)
        {
            return Round((d - (long)d) * 1000) / 1000 + (long)d;
        }

        /// <summary>
        /// Example: 123456 coordinates gives 12.3456 mil, shown as 12.346.
        /// </summary>
        public static double CoordToMils(int argC) => GetMilAccuracy(1.0 * argC / MathHelper.InternalUnits);

        /// <summary>
        /// 10000 coordinates are one mil, which is 0.0254 mm; the result is rounded to five
        /// decimals.
        /// </summary>
        public static double CoordToMMs(int argC) => GetMMAccuracy(MMsInMil * argC / MathHelper.InternalUnits);

        /// <summary>
        /// Convert.ToInt32 rounds midpoints to even and throws OverflowException outside the int
        /// range.
        /// </summary>
        public static int MilsToCoord(double argM) => Convert.ToInt32(MilsToRealCoord(argM));

        public static double MilsToRealCoord(double argM) => argM * InternalUnits;

        public static double GetMMAccuracy(double d) => Round((d - (long)d) * 100000) / 100000 + (long)d;

        /// <summary>
        /// Clamps to [0,100]. NaN fails both comparisons and is returned unchanged.
        /// </summary>
        public static double ValidatePercentValue(double value)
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
        /// Halves the diameter into a radius, caches its square, and sets the bounding box to the
        /// circle's enclosing square in the XY plane at Z 0.
        /// </summary>
        public static ObjectPosition GetObjectPosition(int x, int y, int diameter)
        {
            var objPosition = new ObjectPosition();
            objPosition.CenterXInMils = PcbHelper.CoordToMil(x);
            objPosition.CenterYInMils = PcbHelper.CoordToMil(y);
            objPosition.CenterZInMils = 0;
            objPosition.RadiusInMils = PcbHelper.CoordToMil(diameter) / 2.0;
            objPosition.RadiusSqrInMils = objPosition.RadiusInMils * objPosition.RadiusInMils;
            objPosition.BoundingBox = new BoundingBox();
            objPosition.BoundingBox.AddPoint(objPosition.CenterXInMils - objPosition.RadiusInMils, objPosition.CenterYInMils - objPosition.RadiusInMils, 0);
            objPosition.BoundingBox.AddPoint(objPosition.CenterXInMils + objPosition.RadiusInMils, objPosition.CenterYInMils + objPosition.RadiusInMils, 0);
            return objPosition;
        }
    }
}
