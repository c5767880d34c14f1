/*
 * Static helpers for converting units, formatting values as text, comparing values within a
 * tolerance, and doing 2D geometry on TCMP_Point and TCMP_Rect values. Lengths are based on
 * integer coordinates, with 10000 coordinates per mil, and most length conversions pass through
 * mil. Mass conversions pass through grams to reach ounces. The settable static DefaultPrecision
 * is the one piece of shared state, and it controls every ToStringRounded call that gets no
 * positive digit count. The rectangle helpers rely on an inverted sentinel from GetEmptyRect: Add
 * grows it and IsEmpty detects it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using TeldeZa.Contracts;
using EDP;
using Melnotro.Dxp.Classes;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;

namespace TeldeZa.Helpers;

public static class MathHelper
{
    /// <summary>
    /// Process-wide setting: any change affects every later ToStringRounded call whose
    /// decimalDigits is 0 or negative, including the coordinate and area string methods that call
    /// it.
    /// </summary>
    public static int DefaultPrecision { get; set; } = 2;

    /// <summary>
    /// One full turn in radians; NormalizeAngleRad and IsAngleInsideRange use it to wrap angles.
    /// </summary>
    public  const double PI2 = 2 * Math.PI;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToMillimeters(double v) => v * 0.0254d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MillimetersToMil(this double v) => v / 0.0254d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToCentimeters(double v) => MilToMillimeters(v) / 10d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CentimetersToMil(this double v) => MillimetersToMil(v * 10d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToMeters(double v) => MilToMillimeters(v) / 1000d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MetersToMil(this double v) => MillimetersToMil(v * 1000d); 

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToInch(double v) => v / 1000d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double InchToMil(this double v) => v * 1000d;

    /// <summary>
    /// Internal coordinates use 10000 units per mil, so 25000 becomes 2.5 mil.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMil(this double v) => v / 10000.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMil(this int v) => CoordToMil((double)v);

    /// <summary>
    /// 10000 coordinates per mil times 1000 mil per inch gives the 10^7 divisor.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToInch(double v) => v / 10000000.0d;

    /// <summary>
    /// Math.Round uses its default midpoint-to-even rule before truncating to int, so a value
    /// landing exactly halfway between two coordinates rounds to the even one.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int MilToCoord(this double v) => (int)Math.Round(v * 10000.0d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMillimeters(double v) => CoordToMil(v) * 0.0254d;

    /// <summary>
    /// 0.00254 is the mil-to-millimeter factor divided by 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToCentimiters(double v) => CoordToMil(v) * 0.00254d;

    /// <summary>
    /// Each time conversion rounds to three decimals in the target unit, so 0.00123456 s becomes
    /// 1.235 ms.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double SecondsToMilliseconds(double v) => Math.Round(v * 1000.0d, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double SecondsToMicroseconds(double v) => Math.Round(v * 1000000.0d, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double SecondsToNanoseconds(double v) => Math.Round(v * 1000000000.0d, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double SecondsToPicoseconds(double v) => Math.Round(v * 1000000000000.0d, 3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double SecondsToFemtoseconds(double v) => Math.Round(v * 1000000000000000.0d, 3);

    /// <summary>
    /// Uses 28.3495 grams per ounce; the other metric mass conversions scale to grams first and
    /// then use this factor.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double GramToOunce(this double v) => v / 28.3495d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToGram(double v) => v * 28.3495d;

    /// <summary>
    /// 16 ounces per pound.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double PoundToOunce(this double v) => v * 16.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToPound(double v) => v / 16.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double KilogramToOunce(this double v) => GramToOunce(v * 1000.0d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToKilogram(double v) => OunceToGram(v) / 1000.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilligramToOunce(this double v) => GramToOunce(v / 1000.0d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToMilligram(double v) => OunceToGram(v) * 1000.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MicrogramToOunce(this double v) => GramToOunce(v / 1000000.0d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToMicrogram(double v) => OunceToGram(v) * 1000000.0d;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double NanogramToOunce(this double v) => GramToOunce(v / 1000000000.0d);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double OunceToNanogram(double v) => OunceToGram(v) * 1000000000.0d;

    /// <summary>
    /// The custom format "0.##…" always prints at least one integer digit, keeps up to N fractional
    /// digits and drops trailing zeros. 3.14159 with 3 digits gives "3.142", and 2.0 gives "2".
    /// Because any value of 0 or less falls back to DefaultPrecision, zero decimals cannot be
    /// requested here. The invariant culture fixes the separator as '.'.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToStringRounded(this double v, int decimalDigits = 0)
        => v.ToString(
            (decimalDigits <= 0 ? "0." + new string('#', DefaultPrecision) : "0." + new string('#', decimalDigits)),
            CultureInfo.InvariantCulture);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CoordToStr(this double v, LengthUnit lengthUnit, int decimalDigits = 0)
    {
        // Any unit other than Millimeters is formatted as mil. For example, 254000 coordinates
        // with Millimeters is 25.4 mil, then 0.64516 mm, which prints as "0.65mm" at the default
        // precision.
        switch (lengthUnit)
        {
            case LengthUnit.Mils:
                return $"{CoordToMil(v).ToStringRounded(decimalDigits)}mil";
            case LengthUnit.Millimeters:
                return $"{CoordToMillimeters(v).ToStringRounded(decimalDigits)}mm";
            default:
                return $"{CoordToMil(v).ToStringRounded(decimalDigits)}mil";
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CoordToStr(this int v, LengthUnit lengthUnit, int decimalDigits = 0)
        => ((double)v).CoordToStr(lengthUnit, decimalDigits);

    /// <summary>
    /// Scales mil back to coordinates (×10000) so that the coordinate formatter can do the unit
    /// choice and rounding.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string MilToStr(this double v, LengthUnit lengthUnit, int decimalDigits = 0)
        => (v * 10000.0d).CoordToStr(lengthUnit, decimalDigits);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToUnit(this double v, LengthUnit lengthUnit)
    {
        // Unlisted units leave the mil value unchanged.
        switch (lengthUnit)
        {
            case LengthUnit.Mils:
                return v;
            case LengthUnit.Millimeters:
                return MilToMillimeters(v);
            default:
                return v;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToUnit(this int v, LengthUnit lengthUnit)
    {
        // Unlike MilToUnit, the fallback returns the raw coordinate count, not mil.
        switch (lengthUnit)
        {
            case LengthUnit.Mils:
                return CoordToMil(v);
            case LengthUnit.Millimeters:
                return CoordToMillimeters(v);
            default:
                return v;
        }
    }

    public static string CoordAreaToStr(this double v, LengthUnit lengthUnit, int decimalDigits = 0)
    {
        // The input is an area in square coordinates. It takes the square root to get a side
        // length, converts that length to the unit and squares it again, so 10^8 square
        // coordinates gives a 10000-coordinate side, which is 1 mil and prints as "1sq. mil". A
        // negative area becomes NaN here.
        v = Math.Sqrt(v);
        switch (lengthUnit)
        {
            case LengthUnit.Mils:
                return $"{(CoordToMil(v) * CoordToMil(v)).ToStringRounded(decimalDigits)}sq. mil";
            case LengthUnit.Millimeters:
                return $"{(CoordToMillimeters(v) * CoordToMillimeters(v)).ToStringRounded(decimalDigits)}sq. mm";
            default:
                return $"{(CoordToMil(v) * CoordToMil(v)).ToStringRounded(decimalDigits)}sq. mil";
        }
    }

    /// <summary>
    /// Converts a stackup-SDK length to mil; unlisted enum values pass through unchanged as if
    /// already in mil.
    /// </summary>
    public static double LsmLengthUnitToMil(this double value, TLsmSdkLengthUnit unit)
    {
        switch (unit)
        {
            case TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil:
                return value;
            case TLsmSdkLengthUnit.LsmSdkLengthUnit_Inch:
                return InchToMil(value);
            case TLsmSdkLengthUnit.LsmSdkLengthUnit_Millimeter:
                return MillimetersToMil(value);
            case TLsmSdkLengthUnit.LsmSdkLengthUnit_Centimeter:
                return CentimetersToMil(value);
            case TLsmSdkLengthUnit.LsmSdkLengthUnit_Meter:
                return MetersToMil(value);
            default:
                return value;
        }
    }

    /// <summary>
    /// Converts a stackup-SDK mass to ounces; unlisted enum values pass through unchanged.
    /// </summary>
    public static double LsmMassUnitToOunce(this double value, TLsmSdkMassUnit unit)
    {
        switch (unit)
        {
            case TLsmSdkMassUnit.LsmSdkMassUnit_Gram:
                return GramToOunce(value);
            case TLsmSdkMassUnit.LsmSdkMassUnit_Kilogram:
                return KilogramToOunce(value);
            case TLsmSdkMassUnit.LsmSdkMassUnit_Pound:
                return PoundToOunce(value);
            case TLsmSdkMassUnit.LsmSdkMassUnit_Ounce:
                return value;
            case TLsmSdkMassUnit.LsmSdkMassUnit_Milligram:
                return MilligramToOunce(value);
            case TLsmSdkMassUnit.LsmSdkMassUnit_Microgram:
                return MicrogramToOunce(value);
            case TLsmSdkMassUnit.LsmSdkMassUnit_Nanogram:
                return NanogramToOunce(value);
            default:
                return value;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CoordAreaToStr(this long v, LengthUnit lengthUnit, int decimalDigits = 0)
        => ((double)v).CoordAreaToStr(lengthUnit, decimalDigits);

    public static string ToStringInvariant(this double value) => value.ToStringNetFx(CultureInfo.InvariantCulture);
    public static string ToStringInvariant(this float value) => value.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Prints both coordinates with DefaultPrecision, for example "1.5, 2".
    /// </summary>
    public static string ToStringRounded(this TCMP_Point p) => p.X.ToStringRounded() + ", " + p.Y.ToStringRounded();

    /// <summary>
    /// Null or empty input, or text that fails to parse, sets value to 0 and returns false.
    /// NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
    /// separators, so "1,5" fails under the invariant culture.
    /// </summary>
    public static bool TryConvertToDouble(this string s, out double value)
    {
        if (string.IsNullOrEmpty(s))
        {
            value = 0;
            return false;
        }

        if (double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            return true;

        value = 0;
        return false;
    }

    public static bool CoordValuesEqual(this int value1, int value2, LengthUnit lengthUnit)
    {
        // The coordinate difference is converted to the chosen unit before the tolerance applies,
        // so the tolerance follows that unit's display precision.
        var diff = (value1 - value2).CoordToUnit(lengthUnit);

        // Rounds to one decimal fewer than DiffHelper.DecimalDigits gives for the unit, never
        // below zero. If that were 3 for mm, a 0.004 mm difference rounds to 0 and counts as
        // equal, but 0.006 rounds to 0.01 and does not.
        var epsilon = Math.Max(0, DiffHelper.DecimalDigits(lengthUnit) - 1);
        return (Math.Round(diff, epsilon) == (double)0);
    }

    /// <summary>
    /// Same rule as CoordValuesEqual, but the inputs are in mil and are converted with MilToUnit.
    /// </summary>
    public static bool MilValuesEqual(double value1, double value2, LengthUnit lengthUnit)
    {
        var diff = (value1 - value2).MilToUnit(lengthUnit);
        
        var epsilon = Math.Max(0, DiffHelper.DecimalDigits(lengthUnit) - 1);
        return (Math.Round(diff, epsilon) == (double)0);
    }

    public static bool AngleValuesEqual(this double value1, double value2)
    {
        // AngleDiffDeg wraps around 360, so 359.999 and 0 compare as about 0.001 apart. After
        // rounding to two decimals, differences below about 0.005 degrees count as equal.
        var diff = AngleDiffDeg(value1, value2);
        
        return (Math.Round(diff, 2) == (double)0);
    }

    public static bool AreaValuesEqual(this double value1, double value2, LengthUnit lengthUnit)
    {
        // The areas are turned into side lengths and truncated to whole coordinates before
        // comparing, so side lengths, not areas, are compared. Areas 100 and 120 give 10 and
        // 10.95, which truncate to 10 and 10 and count as equal.
        value1 = Math.Sqrt(value1);
        value2 = Math.Sqrt(value2);
        var diff = ((int)value1 - (int)value2).CoordToUnit(lengthUnit);

        var epsilon = Math.Max(0, DiffHelper.DecimalDigits(lengthUnit) - 1);
        return (Math.Round(diff, epsilon) == (double)0);
    }
    
    public static TCMP_Point CoordsToPointInMil(int x, int y) => new TCMP_Point { X = CoordToMil(x), Y = CoordToMil(y) };

    /// <summary>
    /// Min bounds start at double.MaxValue and max bounds at double.MinValue, so the first Add
    /// replaces all four. IsEmpty looks for exactly this state.
    /// </summary>
    public static TCMP_Rect GetEmptyRect() => new TCMP_Rect
        { MinX = double.MaxValue, MinY = double.MaxValue, MaxX = double.MinValue, MaxY = double.MinValue };

    public static TCMP_Point GetZeroPoint() => new TCMP_Point { X = 0, Y = 0 };

    public static TCMP_Point GetPoint(double x, double y) => new TCMP_Point { X = x, Y = y };

    /// <summary>
    /// The result is normalized whichever corners are passed, since each bound is taken
    /// independently from the two points.
    /// </summary>
    public static TCMP_Rect GetRect(TCMP_Point p1, TCMP_Point p2)
    {
        var r = GetEmptyRect();
        r.Add(p1);
        r.Add(p2);
        return r;
    }

    /// <summary>
    /// True only while all four bounds still hold the sentinel values. A tolerance of
    /// double.Epsilon makes this an exact match, and a rectangle holding a single point is not
    /// empty even though its area is zero.
    /// </summary>
    public static bool IsEmpty(this TCMP_Rect rect)
        => (Math.Abs(rect.MinX - double.MaxValue) <= double.Epsilon)
           && (Math.Abs(rect.MinY - double.MaxValue) <= double.Epsilon)
           && (Math.Abs(rect.MaxX - double.MinValue) <= double.Epsilon)
           && (Math.Abs(rect.MaxY - double.MinValue) <= double.Epsilon);

    /// <summary>
    /// Changes the caller's rectangle in place through the ref receiver, so it must be called on a
    /// variable. Each bound widens on its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Add(this ref TCMP_Rect rect, TCMP_Point p)
    {
        if (p.X < rect.MinX)
            rect.MinX = p.X;
        if (p.Y < rect.MinY)
            rect.MinY = p.Y;
        if (p.X > rect.MaxX)
            rect.MaxX = p.X;
        if (p.Y > rect.MaxY)
            rect.MaxY = p.Y;
    }

    /// <summary>
    /// Widens rect to the union of both. Adding an empty sentinel rectangle changes nothing,
    /// because its bounds never win a comparison.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Add(this ref TCMP_Rect rect, TCMP_Rect r)
    {
        if (r.MinX < rect.MinX)
            rect.MinX = r.MinX;
        if (r.MinY < rect.MinY)
            rect.MinY = r.MinY;
        if (r.MaxX > rect.MaxX)
            rect.MaxX = r.MaxX;
        if (r.MaxY > rect.MaxY)
            rect.MaxY = r.MaxY;
    }

    public static TCMP_Rect Expand(this TCMP_Rect rect, double expansion)
        => new TCMP_Rect()
        {
            MinX = rect.MinX - expansion, MinY = rect.MinY - expansion, MaxX = rect.MaxX + expansion,
            MaxY = rect.MaxY + expansion
        };

    /// <summary>
    /// Yields the corners lazily in the order (min,min), (max,min), (max,max), (min,max), tracing
    /// the edges in order around the rectangle.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<TCMP_Point> GetPoints(this TCMP_Rect rect)
    {
        yield return new TCMP_Point() { X = rect.MinX, Y = rect.MinY };
        yield return new TCMP_Point() { X = rect.MaxX, Y = rect.MinY };
        yield return new TCMP_Point() { X = rect.MaxX, Y = rect.MaxY };
        yield return new TCMP_Point() { X = rect.MinX, Y = rect.MaxY };
    }

    public static TCMP_Point Add(this TCMP_Point vector, TCMP_Point otherVector)
        => new TCMP_Point() { X = vector.X + otherVector.X, Y = vector.Y + otherVector.Y };

    public static TCMP_Point Subtract(this TCMP_Point vector, TCMP_Point otherVector)
        => new TCMP_Point() { X = vector.X - otherVector.X, Y = vector.Y - otherVector.Y };

    /// <summary>
    /// Rotates about the origin by an angle in radians, counterclockwise when Y points up. A
    /// near-zero angle returns the input unchanged and skips the trigonometry.
    /// </summary>
    public static TCMP_Point Rotate(this TCMP_Point vector, double angle)
    {
        if (Math.Abs(angle) < double.Epsilon)
            return vector;

        var cosAngle = Math.Cos(angle);
        var sinAngle = Math.Sin(angle);

        return new TCMP_Point()
        {
            X = vector.X * cosAngle - vector.Y * sinAngle,
            Y = vector.Y * cosAngle + vector.X * sinAngle,
        };
    }
    
    public static void RotateRad(double angle, ref double x, ref double y)
    {
        if (Math.Abs(angle) < double.Epsilon)
            return;

        var cosAngle = Math.Cos(angle);
        var sinAngle = Math.Sin(angle);

        // The temporaries are needed so that the new y is computed from the original x, not the
        // already rotated one.
        var xx = x * cosAngle - y * sinAngle;
        var yy = y * cosAngle + x * sinAngle;
        x = xx;
        y = yy;
    }

    /// <summary>
    /// Takes degrees and converts them to radians for RotateRad.
    /// </summary>
    public static void RotateDeg(double angle, ref double x, ref double y)
        => RotateRad(ToRadians(angle), ref x, ref y);
    
    /// <summary>
    /// Translates to the pivot, rotates, then translates back. Rotating (2,1) about (1,1) by π/2
    /// gives (1,0), then (0,1), then (1,2).
    /// </summary>
    public static TCMP_Point RotateAroundPoint(this TCMP_Point vector, TCMP_Point rotationPoint, double angle)
    {
        if (Math.Abs(angle) < double.Epsilon)
            return vector;

        var tmpVector = vector.Subtract(rotationPoint);
        tmpVector = tmpVector.Rotate(angle);
        tmpVector = tmpVector.Add(rotationPoint);
        return tmpVector;
    }

    public static double ToRadians(this double angleDeg) => angleDeg * Math.PI / 180.0d;

    public static double ToDegrees(double angleRad) => angleRad * 180.0d / Math.PI;

    public static float ToDegrees(float angleRad) => angleRad * 180.0f / (float)Math.PI;

    /// <summary>
    /// The default tolerance is double.Epsilon, the smallest positive double, so without an
    /// explicit tolerance this is in effect an exact comparison.
    /// </summary>
    public static bool Equal(double value1, double value2, double tolerance = double.Epsilon)
        => Math.Abs(value1 - value2) <= tolerance;

    public static bool Equal(TCMP_Point value1, TCMP_Point value2, double tolerance = double.Epsilon)
        => Equal(value1.X, value2.X, tolerance) && Equal(value1.Y, value2.Y, tolerance);

    public static bool Equal(double x1, double y1, double x2, double y2, double tolerance = double.Epsilon)
        => Equal(x1, x2, tolerance) && Equal(y1, y2, tolerance);

    /// <summary>
    /// Euclidean distance between the two points.
    /// </summary>
    public static double GetDistance(double x1, double y1, double x2, double y2)
    {
        var xx = x2 - x1;
        var yy = y2 - y1;

        return Math.Sqrt(xx * xx + yy * yy);
    }

    public static double GetDistance(TCMP_Point p1, TCMP_Point p2) => GetDistance(p1.X, p1.Y, p2.X, p2.Y);

    /// <summary>
    /// Point on the circle at the given angle, measured from +X. A center of (0,0), angle π/2 and
    /// radius 5 give about (0,5).
    /// </summary>
    public static TCMP_Point GetArcPointRad(TCMP_Point center, double angleRad, double radius)
        => new TCMP_Point()
        {
            X = center.X + Math.Cos(angleRad) * radius,
            Y = center.Y + Math.Sin(angleRad) * radius
        };

    public static TCMP_Point GetArcPointDeg(TCMP_Point center, double angleDeg, double radius)
        => GetArcPointRad(center, ToRadians(angleDeg), radius);

    /// <summary>
    /// Math.Atan2 returns values in (-π, π], and normalizing maps them to [0, 2π), so the vector
    /// (0,-1) gives 3π/2 instead of -π/2.
    /// </summary>
    public static double GetVectorAngleRad(TCMP_Point vec) => NormalizeAngleRad(Math.Atan2(vec.Y, vec.X));

    public static double GetVectorAngleDeg(TCMP_Point vec) => ToDegrees(GetVectorAngleRad(vec));

    public static double GetVectorAngleRad(TCMP_Point startPoint, TCMP_Point endPoint)
        => NormalizeAngleRad(Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X));

    public static double GetVectorAngleDeg(TCMP_Point startPoint, TCMP_Point endPoint)
        => ToDegrees(GetVectorAngleRad(startPoint, endPoint));

    /// <summary>
    /// Returns the smaller separation, in [0, 180]. For 350 and 10 the raw difference is 340, so 20
    /// is returned.
    /// </summary>
    public static double AngleDiffDeg(double angleDeg1, double angleDeg2)
    {
        angleDeg1 = NormalizeAngleDeg(angleDeg1);
        angleDeg2 = NormalizeAngleDeg(angleDeg2);

        var diff = Math.Abs(angleDeg2 - angleDeg1);
        if (diff > 180.0d)
            diff = 360.0d - diff;

        return diff;
    }

    public static bool IsArcClockwiseDeg(TCMP_Point arcStartPoint, TCMP_Point arcCenterPoint, double arcStartAngleDeg,
        double arcEndAngleDeg)
    {
        // This measures the direction from the center to the given start point.
        var arcCentreToPlayheadPointAngle = GetVectorAngleDeg(arcCenterPoint, arcStartPoint);

        // True when that direction is closer to arcEndAngleDeg than to arcStartAngleDeg, so a
        // point lying at the end angle means clockwise. A tie returns false.
        return AngleDiffDeg(arcCentreToPlayheadPointAngle, arcStartAngleDeg) >
               AngleDiffDeg(arcCentreToPlayheadPointAngle, arcEndAngleDeg);
    }

    /// <summary>
    /// Brings the angle into [0, 2π) by whole turns. The loops run once per turn, so very large
    /// inputs take longer.
    /// </summary>
    public static double NormalizeAngleRad(double angle)
    {
        while (angle < 0)
            angle += PI2;
        while (angle >= PI2)
            angle -= PI2;
        return angle;
    }

    /// <summary>
    /// Degree version of NormalizeAngleRad, with the result in [0, 360).
    /// </summary>
    public static double NormalizeAngleDeg(this double angle)
    {
        while (angle < 0)
            angle += 360.0;
        while (angle >= 360.0)
            angle -= 360.0;
        return angle;
    }
    
    /// <summary>
    /// Works in radians with inclusive ends. Expects the angles to be normalized to [0, 2π).
    /// </summary>
    public static bool IsAngleInsideRange(double startAngle, double endAngle, bool clockwise, double checkAngle)
    {
        if (clockwise)
        {
            // Lifts the start by a turn so that the clockwise sweep runs from end up to start. The
            // check angle is then tested both as given and one turn higher, to catch wrapped arcs.
            if (startAngle < endAngle)
                startAngle += PI2;
            return ((checkAngle >= endAngle) && (checkAngle <= startAngle)) ||
                   ((checkAngle + PI2 >= endAngle) && (checkAngle + PI2 <= startAngle));
        }
        else
        {
            // Counterclockwise with start 3π/2 and end π/2: end becomes 5π/2, and a check angle of
            // 0 fails directly but passes as 2π, so it returns true.
            if (endAngle < startAngle)
                endAngle += PI2;
            return ((checkAngle >= startAngle) && (checkAngle <= endAngle)) ||
                   ((checkAngle + PI2 >= startAngle) && (checkAngle + PI2 <= endAngle));
        }
    }

    /// <summary>
    /// Looks for the smallest n in [2, maximumDenominator] with |value − 1/n| below
    /// 1/maximumDenominator. For 0.25 with a maximum of 100, n=2 and n=3 miss and n=4 matches
    /// exactly. Values of 1 or more return false with denominator 2. When nothing matches, such as
    /// for 0, it returns false with denominator set to maximumDenominator + 1.
    /// </summary>
    public static bool GetDenominatorForMassValue(double value, out int denominator, int maximumDenominator = 100)
    {
        denominator = 2;
        if (value >= 1.0d)
            return false;

        var epsilon = 1.0d / maximumDenominator;
        while (Math.Abs(value - 1.0d / denominator) >= epsilon)
        {
            denominator++;
            if (denominator > maximumDenominator)
                return false;
        }

        return true;
    }
    
    /// <summary>
    /// A square test, inclusive on each axis: offsets of exactly overlapRadius in both x and y
    /// count as overlapping, even though the straight-line distance is about 1.41 × overlapRadius.
    /// </summary>
    public static bool OverlappedWith(this TCoordPoint pt1, TCoordPoint pt2, int overlapRadius)
    {
        // Check this first for better performance
        if (Math.Abs(pt1.x - pt2.x) > overlapRadius)
            return false;
        if (Math.Abs(pt1.y - pt2.y) > overlapRadius)
            return false;

        return true;
    }
}
