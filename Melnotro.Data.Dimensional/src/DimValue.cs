using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Melnotro.Data.Dimensional
{
    /// <summary>A number with its unit: DimValue, LengthValue and the other typed values.</summary>
    public interface IDimValue : IFormattable, IComparable
    {
        double Value { get; }

        DimUnitId DimUnitId { get; }

        IDimUnit DimUnit { get; }

        /// <summary>The same quantity in another unit of the dimension.</summary>
        DimValue ConvertTo(DimUnitId unit);

        string ToString(IFormatProvider provider, IDimPreferences preferences);

        string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace);

        /// <summary>Every digit in the invariant culture with the value's own unit, e.g. "10mil".</summary>
        string ToInvariantAsIsString();
    }

    /// <summary>
    /// A measured value of any dimension. Two values are equal when they are the same quantity,
    /// whatever their units (1 inch equals 1000 mil); comparing values of two dimensions throws.
    /// </summary>
    public readonly struct DimValue : IDimValue, IEquatable<DimValue>, IComparable<DimValue>, IConvertible
    {
        public DimValue(double value, DimUnitId unit)
        {
            this.Value = value;
            this.DimUnitId = unit;
        }

        public DimValue(IDimValue other)
            : this(other.Value, other.DimUnitId)
        {
        }

        public double Value { get; }

        public DimUnitId DimUnitId { get; }

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        public DimValue ConvertTo(DimUnitId unit) => new DimValue(DimUnitRepository.Convert(this.Value, this.DimUnitId, unit), unit);

        /// <summary>The value in its dimension's base unit (metre, kilogram, second, kelvin ...).</summary>
        public DimValue ToStandardUnit() => this.ConvertTo(DimUnitRepository.GetBaseUnit(this.DimUnitId.Dimension).Id);

        /// <summary>The same quantity in the unit of the system that suits its size (0.5 in as 500 mil).</summary>
        public DimValue AutoSelectUnit(UnitSystem system) => this.ConvertTo(DimText.SelectUnit(this.Value, DimUnitRepository.Get(this.DimUnitId), system).Id);

        /// <summary>The same value without its sign, in the same unit.</summary>
        public DimValue Abs() => new DimValue(Math.Abs(this.Value), this.DimUnitId);

        /// <summary>
        /// The units a text names after its number ("1kOhm" names kOhm): each unit whose
        /// designator (shown or written) is that text, and with <paramref name="matchNames"/>
        /// whose name is; of the given dimension when one is given. The patterns hold the
        /// matches per designator; false when none matched.
        /// </summary>
        public static bool SearchMatchedUnits(string text, IFormatProvider provider, IDimPreferences preferences, Dimension? dimension,
            DimUnitId? defaultUnit, IDimUnit preferredUnit, bool ignoreCase, out IReadOnlyList<DimUnitPattern> matchedPatterns, bool matchNames)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var unitText = (text ?? string.Empty).TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', ',', '-', '+', ' ');
            matchedPatterns = DimUnitRepository.Units.Values
                .Where(unit => dimension == null || unit.Dimension == dimension)
                .Where(unit => string.Equals(unit.Designator, unitText, comparison) || string.Equals(unit.DisplayDesignator, unitText, comparison)
                    || (matchNames && string.Equals(unit.Name, unitText, comparison)))
                .GroupBy(unit => unit.Designator)
                .Select(group => new DimUnitPattern(group.Key, group.ToList()))
                .ToList();
            return matchedPatterns.Count > 0;
        }

        public static DimValue Parse(string text) => DimText.Parse(text, CultureInfo.InvariantCulture, null, null, null);

        public static DimValue Parse(string text, Dimension dimension) => DimText.Parse(text, CultureInfo.InvariantCulture, null, dimension, null);

        public static bool TryParse(string text, out DimValue value) =>
            DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, null, out value, out _);

        public static bool TryParse(string text, out DimValue value, out string error) =>
            DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, null, out value, out error);

        public static bool TryParse(string text, Dimension dimension, out DimValue value) =>
            DimText.TryParse(text, CultureInfo.InvariantCulture, null, dimension, null, out value, out _);

        /// <summary>A bare number is in the given unit; text with a unit keeps its own.</summary>
        public static bool TryParse(string text, DimUnitId defaultUnit, out DimValue value) =>
            DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, defaultUnit, out value, out _);

        /// <summary>
        /// Reads user text in the provider's culture (the current one when null); a bare number is
        /// in defaultUnit, and text such as "2 kV" is read in its own unit of the same dimension.
        /// </summary>
        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, DimUnitId defaultUnit, out DimValue value) =>
            DimText.TryParse(text, provider, preferences, null, defaultUnit, out value, out _);

        public override string ToString() => this.ToString(null, DimPreferences.Current, false);

        public string ToString(IFormatProvider provider) => DimText.Format(this.Value, this.DimUnitId, provider, null, false, true);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => this.ToString(provider, preferences, false);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            DimText.Format(this.Value, this.DimUnitId, provider, preferences, insertSpace, true);

        /// <summary>
        /// Format "ND" writes the number without its designator; any other (or null) writes both.
        /// The number follows the current preferences.
        /// </summary>
        public string ToString(string format, bool insertSpace) =>
            DimText.Format(this.Value, this.DimUnitId, null, DimPreferences.Current, insertSpace, format != "ND");

        public string ToString(string format, IFormatProvider provider) =>
            DimText.Format(this.Value, this.DimUnitId, provider, null, false, format != "ND");

        public string ToInvariantAsIsString() => DimText.Format(this.Value, this.DimUnitId, CultureInfo.InvariantCulture, null, false, true);

        public bool Equals(DimValue other) =>
            this.DimUnitId.Dimension == other.DimUnitId.Dimension && Canonical(this) == Canonical(other);

        public override bool Equals(object obj) => obj is IDimValue other && this.Equals(new DimValue(other));

        public override int GetHashCode() => ((int)this.DimUnitId.Dimension * 397) ^ Canonical(this).GetHashCode();

        public int CompareTo(DimValue other)
        {
            if (this.DimUnitId.Dimension != other.DimUnitId.Dimension)
            {
                throw new InvalidOperationException($"Cannot compare {this.DimUnitId.Dimension} with {other.DimUnitId.Dimension}.");
            }

            return this.Equals(other) ? 0 : this.Value.CompareTo(other.ConvertTo(this.DimUnitId).Value);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            if (obj is IDimValue other)
            {
                return this.CompareTo(new DimValue(other));
            }

            throw new ArgumentException("Not a measured value.", nameof(obj));
        }

        /// <summary>
        /// Convert.ChangeType of a value to a typed value of its dimension (LengthValue ...) or to
        /// its number; any other type throws InvalidCastException.
        /// </summary>
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof(DimValue) || conversionType == typeof(object)) return this;
            if (conversionType == typeof(double)) return this.Value;
            if (conversionType == typeof(string)) return this.ToString(provider);
            var cast = DimUnitRepository.DescriptorsByType.ContainsKey(conversionType)
                ? conversionType.GetMethod("op_Explicit", new[] { typeof(DimValue) })
                : null;
            if (cast == null) throw new InvalidCastException($"A DimValue is not a {conversionType}.");
            try { return cast.Invoke(null, new object[] { this }); }
            catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
        }

        TypeCode IConvertible.GetTypeCode() => TypeCode.Object;
        double IConvertible.ToDouble(IFormatProvider provider) => this.Value;
        bool IConvertible.ToBoolean(IFormatProvider provider) => throw new InvalidCastException();
        byte IConvertible.ToByte(IFormatProvider provider) => throw new InvalidCastException();
        char IConvertible.ToChar(IFormatProvider provider) => throw new InvalidCastException();
        DateTime IConvertible.ToDateTime(IFormatProvider provider) => throw new InvalidCastException();
        decimal IConvertible.ToDecimal(IFormatProvider provider) => throw new InvalidCastException();
        short IConvertible.ToInt16(IFormatProvider provider) => throw new InvalidCastException();
        int IConvertible.ToInt32(IFormatProvider provider) => throw new InvalidCastException();
        long IConvertible.ToInt64(IFormatProvider provider) => throw new InvalidCastException();
        sbyte IConvertible.ToSByte(IFormatProvider provider) => throw new InvalidCastException();
        float IConvertible.ToSingle(IFormatProvider provider) => throw new InvalidCastException();
        ushort IConvertible.ToUInt16(IFormatProvider provider) => throw new InvalidCastException();
        uint IConvertible.ToUInt32(IFormatProvider provider) => throw new InvalidCastException();
        ulong IConvertible.ToUInt64(IFormatProvider provider) => throw new InvalidCastException();

        public static bool operator ==(DimValue a, DimValue b) => a.Equals(b);

        public static bool operator !=(DimValue a, DimValue b) => !a.Equals(b);

        public static bool operator <(DimValue a, DimValue b) => a.CompareTo(b) < 0;

        public static bool operator >(DimValue a, DimValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(DimValue a, DimValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(DimValue a, DimValue b) => a.CompareTo(b) >= 0;

        /// <summary>The sum in the left value's unit; the right one is converted to it.</summary>
        public static DimValue operator +(DimValue a, DimValue b) => new DimValue(a.Value + b.ConvertTo(a.DimUnitId).Value, a.DimUnitId);

        public static DimValue operator -(DimValue a, DimValue b) => new DimValue(a.Value - b.ConvertTo(a.DimUnitId).Value, a.DimUnitId);

        public static DimValue operator -(DimValue a) => new DimValue(-a.Value, a.DimUnitId);

        public static DimValue operator *(DimValue a, double factor) => new DimValue(a.Value * factor, a.DimUnitId);

        public static DimValue operator *(double factor, DimValue a) => new DimValue(a.Value * factor, a.DimUnitId);

        public static DimValue operator /(DimValue a, double divisor) => new DimValue(a.Value / divisor, a.DimUnitId);

        /// <summary>The ratio of two values of one dimension, e.g. 1 inch / 10 mil = 100.</summary>
        public static double operator /(DimValue a, DimValue b) => a.Value / b.ConvertTo(a.DimUnitId).Value;

        /// <summary>
        /// The value in the base unit to 12 significant digits, so that equal quantities held in
        /// different units (1 mm and 39.37007874015748 mil) compare and hash alike.
        /// </summary>
        internal static double Canonical(DimValue value)
        {
            var inBase = DimUnitRepository.Get(value.DimUnitId).ToBase(value.Value);
            if (inBase == 0 || double.IsNaN(inBase) || double.IsInfinity(inBase))
            {
                return inBase == 0 ? 0 : inBase;
            }

            return double.Parse(inBase.ToString("G12", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }
}
