// The typed measured values. Each holds a number and a unit of its dimension and behaves as
// DimValue does (conversion, comparison, text), with its own default unit for bare numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Melnotro.Data.Dimensional
{

    /// <summary>
    /// A length; a bare number is in mils (a thousandth of an inch). Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct LengthValue : IDimValue, IEquatable<LengthValue>, IComparable<LengthValue>
    {
        /// <summary>
        /// Held in mils, the unit the one-argument constructor supplies. As a static readonly field
        /// it is built once, when the struct's static fields are initialized, and every read hands
        /// out a copy of that same value.
        /// </summary>
        public static readonly LengthValue Zero = new LengthValue(0);

        /// <summary>
        /// Chains to the two-argument constructor with LengthUnit.Mil, so new LengthValue(12) means
        /// 12 mil. Parse and TryParse pass the same unit to DimText, and TypedValues lists it for
        /// this type, so all three must change together.
        /// </summary>
        public LengthValue(double value)
            : this(value, LengthUnit.Mil)
        {
        }

        /// <summary>
        /// Stores both parts as given, with no range check and no conversion. Negative, NaN and
        /// infinite numbers are kept, and a value in inches stays in inches. default(LengthValue)
        /// bypasses this constructor and holds 0 with the LengthUnit whose underlying number is
        /// zero, which need not be Mil.
        /// </summary>
        public LengthValue(double value, LengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public LengthUnit Unit { get; }

        /// <summary>
        /// Works through the implicit conversion from LengthUnit to DimUnitId. That id is what the
        /// implicit DimValue operator, the repository lookup and the checked explicit cast all rely
        /// on.
        /// </summary>
        public DimUnitId DimUnitId => this.Unit;

        /// <summary>
        /// Not cached: every read asks DimUnitRepository again, because an expression-bodied
        /// property stores nothing in the struct.
        /// </summary>
        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// Changes only the unit held, never the struct type. With a mil being a thousandth of an
        /// inch, 2500 mil converted to LengthUnit.Inch is a LengthValue of 2.5 in, and a bare
        /// number given to the constructor would still mean mils.
        /// </summary>
        public LengthValue ConvertTo(LengthUnit unit) => new LengthValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        /// <summary>
        /// The untyped route: the target may be any DimUnitId and the result is a DimValue. Getting
        /// back to a LengthValue takes the explicit cast, which throws when the result is not a
        /// length.
        /// </summary>
        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static LengthValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        /// <summary>
        /// Same as the invariant overload except that provider decides the number format;
        /// preferences stay null.
        /// </summary>
        public static LengthValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// The null argument is the dimension slot, which ElectricResistanceValue fills with
        /// Dimension.ElectricResistivity. LengthUnit.Mil is the unit a bare number such as "12" is
        /// read in. From then re-types the DimValue without checking its dimension a second time.
        /// </summary>
        public static LengthValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, LengthUnit.Mil));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out LengthValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        /// <summary>
        /// Returns false instead of throwing. The second out value of DimText.TryParse is discarded
        /// because only the parsed DimValue is needed.
        /// </summary>
        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out LengthValue value)
        {
            var parsed = DimText.TryParse(text, provider, preferences, null, LengthUnit.Mil, out var dimValue, out _);
            // On failure value is default(LengthValue): 0 in the zero LengthUnit, not Zero. The
            // number means nothing unless the return value was true.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>
        /// Every ToString overload builds a new DimValue from Value and DimUnitId through the
        /// implicit operator and lets it write the text. A LengthValue therefore prints exactly as
        /// an untyped value with the same number and unit would.
        /// </summary>
        public override string ToString() => ((DimValue)this).ToString();

        /// <summary>
        /// Only the provider is given; DimValue picks the unit and precision it prints with.
        /// </summary>
        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        /// <summary>
        /// insertSpace is handed on to DimValue unchanged, along with provider and preferences.
        /// </summary>
        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        /// <summary>
        /// The one-argument ToString(string) below calls this with insertSpace false, so both end
        /// in the same DimValue overload.
        /// </summary>
        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        /// <summary>In the current preferences' unit and precision; format "ND" leaves out the unit.</summary>
        public string ToString(string format) => this.ToString(format, false);

        /// <summary>
        /// The format string and provider go to DimValue as they are; nothing is checked here.
        /// </summary>
        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        /// <summary>
        /// Hands the stored number and unit to DimValue as they are, without converting either.
        /// </summary>
        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        /// <summary>
        /// other reaches DimValue.Equals through the implicit operator. Comparing 1 in with 1000
        /// mil is therefore decided on the quantities DimValue compares, not by comparing the two
        /// Value fields.
        /// </summary>
        public bool Equals(LengthValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Takes any boxed IDimValue, not only a LengthValue, so a boxed LengthMillimetreValue, or
        /// even a mass, can be compared. A null or an object that is not an IDimValue gives false
        /// before DimValue is reached.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        /// <summary>
        /// Comes from the same DimValue as Equals, so values that Equals calls equal hash alike as
        /// long as DimValue keeps its own Equals and GetHashCode in step.
        /// </summary>
        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        /// <summary>
        /// The other value is widened through the implicit operator. The ordering, and so the four
        /// comparison operators below, is whatever DimValue.CompareTo gives.
        /// </summary>
        public int CompareTo(LengthValue other) => ((DimValue)this).CompareTo(other);

        /// <summary>
        /// obj goes to DimValue.CompareTo(object) untouched, so what a null or a value of another
        /// kind yields is decided there.
        /// </summary>
        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// The bridge every delegating member uses. It carries Value and the DimUnitId over with no
        /// conversion, so the DimValue keeps this value's own unit.
        /// </summary>
        public static implicit operator DimValue(LengthValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator LengthValue(DimValue value)
        {
            // Casts UnitId to LengthUnit and back to a DimUnitId. The round trip keeps UnitId but
            // takes the length dimension, so it matches the original only when that was a length
            // unit already. A mass id whose UnitId is 3 becomes a length id with UnitId 3, fails
            // the test and throws.
            if (value.DimUnitId != (LengthUnit)value.DimUnitId.UnitId)
            {
                // The message names the dimension the value actually has, read from
                // DimUnitId.Dimension.
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a LengthValue.");
            }

            // The unit is kept as the DimValue had it; the number is not converted to mils.
            return new LengthValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
        }

        /// <summary>
        /// Goes through Equals, so == compares quantities across length units rather than raw Value
        /// fields.
        /// </summary>
        public static bool operator ==(LengthValue a, LengthValue b) => a.Equals(b);

        /// <summary>
        /// The exact negation of ==, so the two never disagree.
        /// </summary>
        public static bool operator !=(LengthValue a, LengthValue b) => !a.Equals(b);

        /// <summary>
        /// Decided by CompareTo. When it returns 0, both &lt; and &gt; are false and both &lt;= and
        /// &gt;= are true.
        /// </summary>
        public static bool operator <(LengthValue a, LengthValue b) => a.CompareTo(b) < 0;

        public static bool operator >(LengthValue a, LengthValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(LengthValue a, LengthValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(LengthValue a, LengthValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// b is converted to a's unit before adding, so the sum keeps a's unit. 1 in + 500 mil
        /// turns 500 mil into 0.5 in and gives 1.5 in, while 500 mil + 1 in gives 1500 mil.
        /// </summary>
        public static LengthValue operator +(LengthValue a, LengthValue b) => new LengthValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// Follows the same order rule as +. 1 in − 500 mil gives 0.5 in, while 500 mil − 1 in
        /// gives −500 mil.
        /// </summary>
        public static LengthValue operator -(LengthValue a, LengthValue b) => new LengthValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// Flips the sign of the number and keeps the unit, so −(3 in) is −3 in.
        /// </summary>
        public static LengthValue operator -(LengthValue a) => new LengthValue(-a.Value, a.Unit);

        /// <summary>
        /// Multiplies the number and keeps the unit without converting: 3 in * 2 is 6 in. The
        /// double-first overload below gives the same result.
        /// </summary>
        public static LengthValue operator *(LengthValue a, double factor) => new LengthValue(a.Value * factor, a.Unit);

        public static LengthValue operator *(double factor, LengthValue a) => new LengthValue(a.Value * factor, a.Unit);

        /// <summary>
        /// Follows double arithmetic. A zero divisor gives positive or negative infinity, or NaN
        /// for a zero value, and raises no exception.
        /// </summary>
        public static LengthValue operator /(LengthValue a, double divisor) => new LengthValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// Gives a unitless ratio. b is brought into a's unit so the units cancel: 1 in / 500 mil =
        /// 1 / 0.5 = 2. A zero b gives infinity or NaN, as in plain double division.
        /// </summary>
        public static double operator /(LengthValue a, LengthValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// Used only on DimText results read with a length default unit. It casts UnitId to
        /// LengthUnit without the dimension check the explicit operator makes.
        /// </summary>
        private static LengthValue From(DimValue value) => new LengthValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A length; a bare number is in millimetres. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct LengthMillimetreValue : IDimValue, IEquatable<LengthMillimetreValue>, IComparable<LengthMillimetreValue>
    {
        /// <summary>
        /// 0 mm. It is the same quantity as LengthValue.Zero but a different type, so the two meet
        /// only through DimValue or Equals(object).
        /// </summary>
        public static readonly LengthMillimetreValue Zero = new LengthMillimetreValue(0);

        /// <summary>
        /// A bare number is in millimetres. new LengthMillimetreValue(25.4) is 25.4 mm, one inch,
        /// whereas new LengthValue(25.4) would be 25.4 mil.
        /// </summary>
        public LengthMillimetreValue(double value)
            : this(value, LengthUnit.Millimeter)
        {
        }

        /// <summary>
        /// No check or conversion. This type can hold mils or inches as well, and
        /// default(LengthMillimetreValue) holds the zero LengthUnit rather than Millimeter.
        /// </summary>
        public LengthMillimetreValue(double value, LengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public LengthUnit Unit { get; }

        /// <summary>
        /// Uses the same implicit LengthUnit-to-DimUnitId conversion as the other length types, so
        /// all four share one set of unit ids.
        /// </summary>
        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays LengthMillimetreValue whatever unit is chosen. 25.4 mm converted to
        /// LengthUnit.Inch is 1 in, held by this type.
        /// </summary>
        public LengthMillimetreValue ConvertTo(LengthUnit unit) => new LengthMillimetreValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static LengthMillimetreValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static LengthMillimetreValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// Only the default unit differs from LengthValue.Parse: "25" reads as 25 mm here and 25
        /// mil there. Text that names its unit gives the same quantity in both.
        /// </summary>
        public static LengthMillimetreValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, LengthUnit.Millimeter));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out LengthMillimetreValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out LengthMillimetreValue value)
        {
            // LengthUnit.Millimeter is the unit of a bare number. A unit written in the text is
            // kept in the result rather than converted to millimetres.
            var parsed = DimText.TryParse(text, provider, preferences, null, LengthUnit.Millimeter, out var dimValue, out _);
            // On failure value is default(LengthMillimetreValue), which holds 0 in the zero
            // LengthUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>
        /// The text comes from DimValue for the stored number and unit. A value of 25.4 mm and one
        /// of 1 in therefore print differently even though they are equal.
        /// </summary>
        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(LengthMillimetreValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Only IDimValue is required of the argument. A boxed LengthValue of 1000 mil is compared
        /// as the quantity it holds, whereas the typed Equals above accepts only this type.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        /// <summary>
        /// Uses DimValue's hash, so it stays consistent with the cross-unit Equals in the way
        /// DimValue keeps them.
        /// </summary>
        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(LengthMillimetreValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(LengthMillimetreValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator LengthMillimetreValue(DimValue value)
        {
            // The cast to LengthUnit and back keeps UnitId and sets the length dimension, so only
            // a DimValue that was already a length passes.
            if (value.DimUnitId != (LengthUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a LengthMillimetreValue.");
            }

            // Keeps the DimValue's unit: a DimValue in inches becomes a LengthMillimetreValue in
            // inches, not in millimetres.
            return new LengthMillimetreValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(LengthMillimetreValue a, LengthMillimetreValue b) => a.Equals(b);

        public static bool operator !=(LengthMillimetreValue a, LengthMillimetreValue b) => !a.Equals(b);

        public static bool operator <(LengthMillimetreValue a, LengthMillimetreValue b) => a.CompareTo(b) < 0;

        public static bool operator >(LengthMillimetreValue a, LengthMillimetreValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(LengthMillimetreValue a, LengthMillimetreValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(LengthMillimetreValue a, LengthMillimetreValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// b is brought into a's unit first: 10 mm + 1 in gives 10 + 25.4 = 35.4 mm.
        /// </summary>
        public static LengthMillimetreValue operator +(LengthMillimetreValue a, LengthMillimetreValue b) => new LengthMillimetreValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 30 mm − 1 in gives 30 − 25.4 = 4.6 mm, and the result keeps a's unit.
        /// </summary>
        public static LengthMillimetreValue operator -(LengthMillimetreValue a, LengthMillimetreValue b) => new LengthMillimetreValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static LengthMillimetreValue operator -(LengthMillimetreValue a) => new LengthMillimetreValue(-a.Value, a.Unit);

        public static LengthMillimetreValue operator *(LengthMillimetreValue a, double factor) => new LengthMillimetreValue(a.Value * factor, a.Unit);

        public static LengthMillimetreValue operator *(double factor, LengthMillimetreValue a) => new LengthMillimetreValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN under double arithmetic; the unit is kept.
        /// </summary>
        public static LengthMillimetreValue operator /(LengthMillimetreValue a, double divisor) => new LengthMillimetreValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// For 50.8 mm / 1 in, the inch is converted to 25.4 mm and the ratio is 2.
        /// </summary>
        public static double operator /(LengthMillimetreValue a, LengthMillimetreValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// Reached only from DimText results read with LengthUnit.Millimeter as the default, which
        /// keeps the unchecked cast of UnitId among length units.
        /// </summary>
        private static LengthMillimetreValue From(DimValue value) => new LengthMillimetreValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A length; a bare number is in micrometres. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct LengthMicrometreValue : IDimValue, IEquatable<LengthMicrometreValue>, IComparable<LengthMicrometreValue>
    {
        /// <summary>
        /// Zero in micrometres, the unit of this type's bare numbers.
        /// </summary>
        public static readonly LengthMicrometreValue Zero = new LengthMicrometreValue(0);

        /// <summary>
        /// A bare number is in micrometres: 35 is 35 µm, which is 0.035 mm.
        /// </summary>
        public LengthMicrometreValue(double value)
            : this(value, LengthUnit.Micrometre)
        {
        }

        /// <summary>
        /// Stored as given. A micrometre value may hold millimetres or any other length unit, and
        /// default(...) holds the zero LengthUnit.
        /// </summary>
        public LengthMicrometreValue(double value, LengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public LengthUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 1500 µm converted to LengthUnit.Millimeter is 1.5 mm, still typed LengthMicrometreValue.
        /// </summary>
        public LengthMicrometreValue ConvertTo(LengthUnit unit) => new LengthMicrometreValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        /// <summary>
        /// The result is an untyped DimValue; coming back to this type takes the explicit cast,
        /// which checks the dimension.
        /// </summary>
        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static LengthMicrometreValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static LengthMicrometreValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// LengthUnit.Micrometre is the default, so "35" reads as 35 µm. Text naming a unit keeps
        /// that unit.
        /// </summary>
        public static LengthMicrometreValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, LengthUnit.Micrometre));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out LengthMicrometreValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out LengthMicrometreValue value)
        {
            // Makes the same DimText call as Parse but reports failure through the return value;
            // the second output is not needed for the typed result.
            var parsed = DimText.TryParse(text, provider, preferences, null, LengthUnit.Micrometre, out var dimValue, out _);
            // On false, value is default, not Zero.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>
        /// Prints through a DimValue carrying the stored unit, so a value held in millimetres
        /// prints in millimetres.
        /// </summary>
        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(LengthMicrometreValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed value of another length type is compared as a
        /// quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(LengthMicrometreValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(LengthMicrometreValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator LengthMicrometreValue(DimValue value)
        {
            // Only a length DimValue survives the round trip through LengthUnit; others throw
            // InvalidCastException.
            if (value.DimUnitId != (LengthUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a LengthMicrometreValue.");
            }

            // Keeps the unit of the DimValue; no conversion to micrometres.
            return new LengthMicrometreValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(LengthMicrometreValue a, LengthMicrometreValue b) => a.Equals(b);

        public static bool operator !=(LengthMicrometreValue a, LengthMicrometreValue b) => !a.Equals(b);

        public static bool operator <(LengthMicrometreValue a, LengthMicrometreValue b) => a.CompareTo(b) < 0;

        public static bool operator >(LengthMicrometreValue a, LengthMicrometreValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(LengthMicrometreValue a, LengthMicrometreValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(LengthMicrometreValue a, LengthMicrometreValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 200 µm + 0.1 mm converts 0.1 mm to 100 µm and gives 300 µm.
        /// </summary>
        public static LengthMicrometreValue operator +(LengthMicrometreValue a, LengthMicrometreValue b) => new LengthMicrometreValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 1 mm − 250 µm converts 250 µm to 0.25 mm and gives 0.75 mm, in a's unit.
        /// </summary>
        public static LengthMicrometreValue operator -(LengthMicrometreValue a, LengthMicrometreValue b) => new LengthMicrometreValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static LengthMicrometreValue operator -(LengthMicrometreValue a) => new LengthMicrometreValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 35 µm * 2 is 70 µm.
        /// </summary>
        public static LengthMicrometreValue operator *(LengthMicrometreValue a, double factor) => new LengthMicrometreValue(a.Value * factor, a.Unit);

        public static LengthMicrometreValue operator *(double factor, LengthMicrometreValue a) => new LengthMicrometreValue(a.Value * factor, a.Unit);

        public static LengthMicrometreValue operator /(LengthMicrometreValue a, double divisor) => new LengthMicrometreValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// For 1 mm / 250 µm, the 250 µm becomes 0.25 mm and the ratio is 4.
        /// </summary>
        public static double operator /(LengthMicrometreValue a, LengthMicrometreValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast of UnitId to LengthUnit, used only on DimText results.
        /// </summary>
        private static LengthMicrometreValue From(DimValue value) => new LengthMicrometreValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A length; a bare number is in inches. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct LengthInchValue : IDimValue, IEquatable<LengthInchValue>, IComparable<LengthInchValue>
    {
        /// <summary>
        /// Zero in inches.
        /// </summary>
        public static readonly LengthInchValue Zero = new LengthInchValue(0);

        /// <summary>
        /// Bare numbers are inches: 0.062 is 0.062 in, the same length as 62 mil in LengthValue.
        /// </summary>
        public LengthInchValue(double value)
            : this(value, LengthUnit.Inch)
        {
        }

        /// <summary>
        /// Stored as given, so a LengthInchValue may hold millimetres or mils.
        /// </summary>
        public LengthInchValue(double value, LengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public LengthUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 0.062 in converted to LengthUnit.Mil gives 62 mil, still typed LengthInchValue.
        /// </summary>
        public LengthInchValue ConvertTo(LengthUnit unit) => new LengthInchValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static LengthInchValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static LengthInchValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// "1.6" reads as 1.6 in here, 1.6 mil in LengthValue and 1.6 mm in LengthMillimetreValue;
        /// only the default unit passed to DimText differs.
        /// </summary>
        public static LengthInchValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, LengthUnit.Inch));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out LengthInchValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out LengthInchValue value)
        {
            // Uses the same arguments as Parse; the second DimText output is dropped.
            var parsed = DimText.TryParse(text, provider, preferences, null, LengthUnit.Inch, out var dimValue, out _);
            // On failure value is default, 0 in the zero LengthUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(LengthInchValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue may be passed, so a boxed LengthValue of 1000 mil is weighed against 1 in
        /// by DimValue.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(LengthInchValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(LengthInchValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator LengthInchValue(DimValue value)
        {
            // Only lengths pass the round trip through LengthUnit.
            if (value.DimUnitId != (LengthUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a LengthInchValue.");
            }

            // Keeps the unit as given; the number is not converted to inches.
            return new LengthInchValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(LengthInchValue a, LengthInchValue b) => a.Equals(b);

        public static bool operator !=(LengthInchValue a, LengthInchValue b) => !a.Equals(b);

        public static bool operator <(LengthInchValue a, LengthInchValue b) => a.CompareTo(b) < 0;

        public static bool operator >(LengthInchValue a, LengthInchValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(LengthInchValue a, LengthInchValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(LengthInchValue a, LengthInchValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1 in + 25.4 mm converts the millimetres to 1 in and gives 2 in.
        /// </summary>
        public static LengthInchValue operator +(LengthInchValue a, LengthInchValue b) => new LengthInchValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 1 in − 500 mil gives 0.5 in. With the operands swapped, the result is in mils.
        /// </summary>
        public static LengthInchValue operator -(LengthInchValue a, LengthInchValue b) => new LengthInchValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static LengthInchValue operator -(LengthInchValue a) => new LengthInchValue(-a.Value, a.Unit);

        public static LengthInchValue operator *(LengthInchValue a, double factor) => new LengthInchValue(a.Value * factor, a.Unit);

        public static LengthInchValue operator *(double factor, LengthInchValue a) => new LengthInchValue(a.Value * factor, a.Unit);

        public static LengthInchValue operator /(LengthInchValue a, double divisor) => new LengthInchValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 1 in / 25.4 mm = 1 / 1 = 1, since the millimetres are converted to inches first.
        /// </summary>
        public static double operator /(LengthInchValue a, LengthInchValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results read with LengthUnit.Inch as the default.
        /// </summary>
        private static LengthInchValue From(DimValue value) => new LengthInchValue(value.Value, (LengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A mass; a bare number is in kilograms. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct MassValue : IDimValue, IEquatable<MassValue>, IComparable<MassValue>
    {
        /// <summary>
        /// Zero in kilograms.
        /// </summary>
        public static readonly MassValue Zero = new MassValue(0);

        /// <summary>
        /// A bare number is in kilograms: new MassValue(2) is 2 kg.
        /// </summary>
        public MassValue(double value)
            : this(value, MassUnit.Kilogram)
        {
        }

        /// <summary>
        /// Stored as given without conversion, so a MassValue may hold ounces.
        /// </summary>
        public MassValue(double value, MassUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public MassUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// With an ounce of 28.349523125 g, 1 kg converted to MassUnit.Ounce is about 35.274 oz,
        /// still typed MassValue.
        /// </summary>
        public MassValue ConvertTo(MassUnit unit) => new MassValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static MassValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static MassValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// MassUnit.Kilogram is the default, so "2" is 2 kg here, while MassOunceValue.Parse reads
        /// it as 2 oz.
        /// </summary>
        public static MassValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, MassUnit.Kilogram));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out MassValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out MassValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, MassUnit.Kilogram, out var dimValue, out _);
            // On false, value is default(MassValue), holding 0 in the zero MassUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(MassValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue may be compared, so a boxed MassOunceValue of 16 oz is weighed against a
        /// kilogram value as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(MassValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// Carries Value and the unit id unchanged into a DimValue. The cast from MassOunceValue
        /// below needs no such step, because both mass types hold a MassUnit.
        /// </summary>
        public static implicit operator DimValue(MassValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>The same mass: both kinds of mass value share the mass units.</summary>
        public static explicit operator MassValue(MassOunceValue value) => new MassValue(value.Value, value.Unit);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator MassValue(DimValue value)
        {
            // Only a mass DimValue survives the round trip through MassUnit.
            if (value.DimUnitId != (MassUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a MassValue.");
            }

            // Keeps the unit: a DimValue in ounces becomes a MassValue in ounces.
            return new MassValue(value.Value, (MassUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(MassValue a, MassValue b) => a.Equals(b);

        public static bool operator !=(MassValue a, MassValue b) => !a.Equals(b);

        public static bool operator <(MassValue a, MassValue b) => a.CompareTo(b) < 0;

        public static bool operator >(MassValue a, MassValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(MassValue a, MassValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(MassValue a, MassValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// With 16 oz being 0.45359237 kg, 2 kg + 16 oz gives about 2.4536 kg, in a's unit.
        /// </summary>
        public static MassValue operator +(MassValue a, MassValue b) => new MassValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// The result keeps a's unit. 16 oz − 0.5 kg turns the 0.5 kg into about 17.64 oz and gives
        /// about −1.64 oz.
        /// </summary>
        public static MassValue operator -(MassValue a, MassValue b) => new MassValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static MassValue operator -(MassValue a) => new MassValue(-a.Value, a.Unit);

        public static MassValue operator *(MassValue a, double factor) => new MassValue(a.Value * factor, a.Unit);

        public static MassValue operator *(double factor, MassValue a) => new MassValue(a.Value * factor, a.Unit);

        public static MassValue operator /(MassValue a, double divisor) => new MassValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// A ratio with the units cancelled: 1 kg / 16 oz is about 2.2046.
        /// </summary>
        public static double operator /(MassValue a, MassValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results read with MassUnit.Kilogram as the default.
        /// </summary>
        private static MassValue From(DimValue value) => new MassValue(value.Value, (MassUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A mass, such as a copper weight; a bare number is in ounces. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct MassOunceValue : IDimValue, IEquatable<MassOunceValue>, IComparable<MassOunceValue>
    {
        /// <summary>
        /// Zero in ounces.
        /// </summary>
        public static readonly MassOunceValue Zero = new MassOunceValue(0);

        /// <summary>
        /// A bare number is in ounces: new MassOunceValue(1) is 1 oz.
        /// </summary>
        public MassOunceValue(double value)
            : this(value, MassUnit.Ounce)
        {
        }

        /// <summary>
        /// Stored as given, with no conversion to ounces.
        /// </summary>
        public MassOunceValue(double value, MassUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public MassUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 16 oz converted to MassUnit.Kilogram gives 0.45359237 kg for an ounce of 28.349523125 g;
        /// the type stays MassOunceValue.
        /// </summary>
        public MassOunceValue ConvertTo(MassUnit unit) => new MassOunceValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static MassOunceValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static MassOunceValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// MassUnit.Ounce is the default, so "2" is 2 oz.
        /// </summary>
        public static MassOunceValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, MassUnit.Ounce));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out MassOunceValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out MassOunceValue value)
        {
            // Does not throw; the second DimText output is dropped.
            var parsed = DimText.TryParse(text, provider, preferences, null, MassUnit.Ounce, out var dimValue, out _);
            // On failure value is default(MassOunceValue), 0 in the zero MassUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(MassOunceValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// A boxed MassValue is accepted and compared as the quantity it holds.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(MassOunceValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// The DimValue holds the same number and unit. MassValue's explicit cast from this type
        /// does the same directly, without a DimValue in between.
        /// </summary>
        public static implicit operator DimValue(MassOunceValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator MassOunceValue(DimValue value)
        {
            // Only masses pass the round trip through MassUnit.
            if (value.DimUnitId != (MassUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a MassOunceValue.");
            }

            // Keeps the unit; no conversion to ounces.
            return new MassOunceValue(value.Value, (MassUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(MassOunceValue a, MassOunceValue b) => a.Equals(b);

        public static bool operator !=(MassOunceValue a, MassOunceValue b) => !a.Equals(b);

        public static bool operator <(MassOunceValue a, MassOunceValue b) => a.CompareTo(b) < 0;

        public static bool operator >(MassOunceValue a, MassOunceValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(MassOunceValue a, MassOunceValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(MassOunceValue a, MassOunceValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1 oz + 1 kg turns 1 kg into about 35.274 oz, so the sum is about 36.274 oz.
        /// </summary>
        public static MassOunceValue operator +(MassOunceValue a, MassOunceValue b) => new MassOunceValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static MassOunceValue operator -(MassOunceValue a, MassOunceValue b) => new MassOunceValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// Negates only the number and keeps the unit.
        /// </summary>
        public static MassOunceValue operator -(MassOunceValue a) => new MassOunceValue(-a.Value, a.Unit);

        public static MassOunceValue operator *(MassOunceValue a, double factor) => new MassOunceValue(a.Value * factor, a.Unit);

        public static MassOunceValue operator *(double factor, MassOunceValue a) => new MassOunceValue(a.Value * factor, a.Unit);

        public static MassOunceValue operator /(MassOunceValue a, double divisor) => new MassOunceValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 32 oz / 1 kg is about 32 / 35.274, roughly 0.907.
        /// </summary>
        public static double operator /(MassOunceValue a, MassOunceValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static MassOunceValue From(DimValue value) => new MassOunceValue(value.Value, (MassUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A time; a bare number is in seconds. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct TimeValue : IDimValue, IEquatable<TimeValue>, IComparable<TimeValue>
    {
        /// <summary>
        /// Zero seconds.
        /// </summary>
        public static readonly TimeValue Zero = new TimeValue(0);

        /// <summary>
        /// A bare number is in seconds: new TimeValue(0.5) is half a second.
        /// </summary>
        public TimeValue(double value)
            : this(value, TimeUnit.Second)
        {
        }

        /// <summary>
        /// Stored as given, so a TimeValue may hold nanoseconds.
        /// </summary>
        public TimeValue(double value, TimeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public TimeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 0.000001 s converted to TimeUnit.Nanosecond gives 1000 ns, still typed TimeValue.
        /// </summary>
        public TimeValue ConvertTo(TimeUnit unit) => new TimeValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static TimeValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static TimeValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// TimeUnit.Second is the default, so "5" is 5 s here and 5 ns in TimeNanosecondValue.
        /// </summary>
        public static TimeValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, TimeUnit.Second));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out TimeValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out TimeValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, TimeUnit.Second, out var dimValue, out _);
            // On failure value is default(TimeValue), 0 in the zero TimeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(TimeValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so boxed nanosecond or picosecond values are compared as
        /// quantities.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(TimeValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(TimeValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator TimeValue(DimValue value)
        {
            // Only time ids pass the round trip through TimeUnit.
            if (value.DimUnitId != (TimeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a TimeValue.");
            }

            // Keeps the unit as given; the number is not turned into seconds.
            return new TimeValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(TimeValue a, TimeValue b) => a.Equals(b);

        public static bool operator !=(TimeValue a, TimeValue b) => !a.Equals(b);

        public static bool operator <(TimeValue a, TimeValue b) => a.CompareTo(b) < 0;

        public static bool operator >(TimeValue a, TimeValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(TimeValue a, TimeValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(TimeValue a, TimeValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 0.5 s + 250000000 ns: the nanoseconds become 0.25 s and the sum is 0.75 s.
        /// </summary>
        public static TimeValue operator +(TimeValue a, TimeValue b) => new TimeValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 1 s − 1000000 ns: the nanoseconds become 0.001 s and the result is 0.999 s.
        /// </summary>
        public static TimeValue operator -(TimeValue a, TimeValue b) => new TimeValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static TimeValue operator -(TimeValue a) => new TimeValue(-a.Value, a.Unit);

        public static TimeValue operator *(TimeValue a, double factor) => new TimeValue(a.Value * factor, a.Unit);

        public static TimeValue operator *(double factor, TimeValue a) => new TimeValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN under double arithmetic.
        /// </summary>
        public static TimeValue operator /(TimeValue a, double divisor) => new TimeValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 1 s / 500000000 ns = 1 / 0.5 = 2.
        /// </summary>
        public static double operator /(TimeValue a, TimeValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static TimeValue From(DimValue value) => new TimeValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A time; a bare number is in nanoseconds. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct TimeNanosecondValue : IDimValue, IEquatable<TimeNanosecondValue>, IComparable<TimeNanosecondValue>
    {
        /// <summary>
        /// Zero in nanoseconds.
        /// </summary>
        public static readonly TimeNanosecondValue Zero = new TimeNanosecondValue(0);

        /// <summary>
        /// A bare number is in nanoseconds: 1.5 is 1.5 ns.
        /// </summary>
        public TimeNanosecondValue(double value)
            : this(value, TimeUnit.Nanosecond)
        {
        }

        /// <summary>
        /// Stored as given. The explicit casts to and from TimeValue pass this unit along
        /// unchanged.
        /// </summary>
        public TimeNanosecondValue(double value, TimeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public TimeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 1.5 ns converted to TimeUnit.Picosecond is 1500 ps, and the type is unchanged.
        /// </summary>
        public TimeNanosecondValue ConvertTo(TimeUnit unit) => new TimeNanosecondValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static TimeNanosecondValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static TimeNanosecondValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// TimeUnit.Nanosecond is the default, so "1.5" reads as 1.5 ns.
        /// </summary>
        public static TimeNanosecondValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, TimeUnit.Nanosecond));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out TimeNanosecondValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out TimeNanosecondValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, TimeUnit.Nanosecond, out var dimValue, out _);
            // On failure value is default, 0 in the zero TimeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(TimeNanosecondValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed TimeValue of 0.000001 s is compared with 1000 ns
        /// as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(TimeNanosecondValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// Like the explicit TimeValue casts below, it keeps number and unit. A TimeNanosecondValue
        /// of 1.5 ns becomes a TimeValue holding 1.5 ns, not 1.5 s; only this DimValue route checks
        /// the dimension on the way back.
        /// </summary>
        public static implicit operator DimValue(TimeNanosecondValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>The same quantity as a time whose bare number is in seconds.</summary>
        public static explicit operator TimeValue(TimeNanosecondValue value) => new TimeValue(value.Value, value.Unit);

        /// <summary>A time in its own unit, as this type holds it.</summary>
        public static explicit operator TimeNanosecondValue(TimeValue value) => new TimeNanosecondValue(value.Value, value.Unit);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator TimeNanosecondValue(DimValue value)
        {
            // Only time ids pass the round trip through TimeUnit.
            if (value.DimUnitId != (TimeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a TimeNanosecondValue.");
            }

            // Keeps the unit; a DimValue in seconds gives a nanosecond-typed value in seconds.
            return new TimeNanosecondValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(TimeNanosecondValue a, TimeNanosecondValue b) => a.Equals(b);

        public static bool operator !=(TimeNanosecondValue a, TimeNanosecondValue b) => !a.Equals(b);

        public static bool operator <(TimeNanosecondValue a, TimeNanosecondValue b) => a.CompareTo(b) < 0;

        public static bool operator >(TimeNanosecondValue a, TimeNanosecondValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(TimeNanosecondValue a, TimeNanosecondValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(TimeNanosecondValue a, TimeNanosecondValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1 ns + 500 ps gives 1.5 ns.
        /// </summary>
        public static TimeNanosecondValue operator +(TimeNanosecondValue a, TimeNanosecondValue b) => new TimeNanosecondValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 1 ns − 1500 ps gives −0.5 ns.
        /// </summary>
        public static TimeNanosecondValue operator -(TimeNanosecondValue a, TimeNanosecondValue b) => new TimeNanosecondValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static TimeNanosecondValue operator -(TimeNanosecondValue a) => new TimeNanosecondValue(-a.Value, a.Unit);

        public static TimeNanosecondValue operator *(TimeNanosecondValue a, double factor) => new TimeNanosecondValue(a.Value * factor, a.Unit);

        public static TimeNanosecondValue operator *(double factor, TimeNanosecondValue a) => new TimeNanosecondValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN, as double division does.
        /// </summary>
        public static TimeNanosecondValue operator /(TimeNanosecondValue a, double divisor) => new TimeNanosecondValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 3 ns / 1500 ps = 3 / 1.5 = 2.
        /// </summary>
        public static double operator /(TimeNanosecondValue a, TimeNanosecondValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static TimeNanosecondValue From(DimValue value) => new TimeNanosecondValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A time; a bare number is in picoseconds. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct TimePicosecondValue : IDimValue, IEquatable<TimePicosecondValue>, IComparable<TimePicosecondValue>
    {
        /// <summary>
        /// Zero in picoseconds.
        /// </summary>
        public static readonly TimePicosecondValue Zero = new TimePicosecondValue(0);

        /// <summary>
        /// A bare number is in picoseconds: 20 is 20 ps.
        /// </summary>
        public TimePicosecondValue(double value)
            : this(value, TimeUnit.Picosecond)
        {
        }

        /// <summary>
        /// Stored as given; the TimeValue casts keep whatever unit is held here.
        /// </summary>
        public TimePicosecondValue(double value, TimeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public TimeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 1500 ps converted to TimeUnit.Nanosecond is 1.5 ns, still typed TimePicosecondValue.
        /// </summary>
        public TimePicosecondValue ConvertTo(TimeUnit unit) => new TimePicosecondValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static TimePicosecondValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static TimePicosecondValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// TimeUnit.Picosecond is the default, so "20" reads as 20 ps.
        /// </summary>
        public static TimePicosecondValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, TimeUnit.Picosecond));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out TimePicosecondValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out TimePicosecondValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, TimeUnit.Picosecond, out var dimValue, out _);
            // On failure value is default, 0 in the zero TimeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        /// <summary>
        /// A shorthand that fixes insertSpace to false, as on LengthValue.
        /// </summary>
        public string ToString(string format) => this.ToString(format, false);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(TimePicosecondValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so nanosecond and second values are compared with picoseconds
        /// as quantities.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(TimePicosecondValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// The explicit TimeValue casts below build the other struct directly and keep the unit. A
        /// picosecond value of 20 ps becomes a TimeValue holding 20 ps.
        /// </summary>
        public static implicit operator DimValue(TimePicosecondValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>The same quantity as a time whose bare number is in seconds.</summary>
        public static explicit operator TimeValue(TimePicosecondValue value) => new TimeValue(value.Value, value.Unit);

        /// <summary>A time in its own unit, as this type holds it.</summary>
        public static explicit operator TimePicosecondValue(TimeValue value) => new TimePicosecondValue(value.Value, value.Unit);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator TimePicosecondValue(DimValue value)
        {
            // Only time ids pass the round trip through TimeUnit.
            if (value.DimUnitId != (TimeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a TimePicosecondValue.");
            }

            // Keeps the unit; no conversion to picoseconds.
            return new TimePicosecondValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(TimePicosecondValue a, TimePicosecondValue b) => a.Equals(b);

        public static bool operator !=(TimePicosecondValue a, TimePicosecondValue b) => !a.Equals(b);

        public static bool operator <(TimePicosecondValue a, TimePicosecondValue b) => a.CompareTo(b) < 0;

        public static bool operator >(TimePicosecondValue a, TimePicosecondValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(TimePicosecondValue a, TimePicosecondValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(TimePicosecondValue a, TimePicosecondValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 20 ps + 0.01 ns turns 0.01 ns into 10 ps and gives 30 ps.
        /// </summary>
        public static TimePicosecondValue operator +(TimePicosecondValue a, TimePicosecondValue b) => new TimePicosecondValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 20 ps − 0.01 ns gives 10 ps, in a's unit.
        /// </summary>
        public static TimePicosecondValue operator -(TimePicosecondValue a, TimePicosecondValue b) => new TimePicosecondValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static TimePicosecondValue operator -(TimePicosecondValue a) => new TimePicosecondValue(-a.Value, a.Unit);

        public static TimePicosecondValue operator *(TimePicosecondValue a, double factor) => new TimePicosecondValue(a.Value * factor, a.Unit);

        public static TimePicosecondValue operator *(double factor, TimePicosecondValue a) => new TimePicosecondValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static TimePicosecondValue operator /(TimePicosecondValue a, double divisor) => new TimePicosecondValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 1 ns / 250 ps = 1000 / 250 = 4, since 250 ps is brought into nanoseconds first.
        /// </summary>
        public static double operator /(TimePicosecondValue a, TimePicosecondValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static TimePicosecondValue From(DimValue value) => new TimePicosecondValue(value.Value, (TimeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A voltage; a bare number is in volts. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricVoltageValue : IDimValue, IEquatable<ElectricVoltageValue>, IComparable<ElectricVoltageValue>
    {
        /// <summary>
        /// Zero volts.
        /// </summary>
        public static readonly ElectricVoltageValue Zero = new ElectricVoltageValue(0);

        /// <summary>
        /// A bare number is in volts: 3.3 is 3.3 V.
        /// </summary>
        public ElectricVoltageValue(double value)
            : this(value, ElectricVoltageUnit.Volt)
        {
        }

        /// <summary>
        /// Stored as given, so a voltage may hold millivolts.
        /// </summary>
        public ElectricVoltageValue(double value, ElectricVoltageUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricVoltageUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 0.15 V converted to ElectricVoltageUnit.MilliVolts is 150 mV, still typed
        /// ElectricVoltageValue.
        /// </summary>
        public ElectricVoltageValue ConvertTo(ElectricVoltageUnit unit) => new ElectricVoltageValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricVoltageValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricVoltageValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricVoltageUnit.Volt is the default, so "3.3" reads as 3.3 V.
        /// </summary>
        public static ElectricVoltageValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricVoltageUnit.Volt));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricVoltageValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricVoltageValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricVoltageUnit.Volt, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricVoltageUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>Reads invariant text; a bare number is in the given unit.</summary>
        public static bool TryParse(string text, ElectricVoltageUnit defaultUnit, out ElectricVoltageValue value)
        {
            // The caller chooses the unit for bare numbers, while culture is fixed to invariant
            // and preferences to null. A unit named in the text is kept, and the result is not
            // converted to defaultUnit, unlike the resistance and capacitance overloads: "1.2"
            // with MilliVolts is 1.2 mV, but text naming volts stays in volts.
            var parsed = DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, defaultUnit, out var dimValue, out _);
            // On failure value is default; on success it is in the unit the text or defaultUnit
            // gave.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricVoltageValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed millivolt value is compared with volts as a
        /// quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricVoltageValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricVoltageValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricVoltageValue(DimValue value)
        {
            // Only voltage ids pass the round trip through ElectricVoltageUnit.
            if (value.DimUnitId != (ElectricVoltageUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricVoltageValue.");
            }

            // Keeps the unit; the number is not converted to volts.
            return new ElectricVoltageValue(value.Value, (ElectricVoltageUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricVoltageValue a, ElectricVoltageValue b) => a.Equals(b);

        public static bool operator !=(ElectricVoltageValue a, ElectricVoltageValue b) => !a.Equals(b);

        public static bool operator <(ElectricVoltageValue a, ElectricVoltageValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricVoltageValue a, ElectricVoltageValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricVoltageValue a, ElectricVoltageValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricVoltageValue a, ElectricVoltageValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 3.3 V + 150 mV turns 150 mV into 0.15 V and gives 3.45 V.
        /// </summary>
        public static ElectricVoltageValue operator +(ElectricVoltageValue a, ElectricVoltageValue b) => new ElectricVoltageValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 3.3 V − 300 mV gives 3 V, in a's unit.
        /// </summary>
        public static ElectricVoltageValue operator -(ElectricVoltageValue a, ElectricVoltageValue b) => new ElectricVoltageValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricVoltageValue operator -(ElectricVoltageValue a) => new ElectricVoltageValue(-a.Value, a.Unit);

        public static ElectricVoltageValue operator *(ElectricVoltageValue a, double factor) => new ElectricVoltageValue(a.Value * factor, a.Unit);

        public static ElectricVoltageValue operator *(double factor, ElectricVoltageValue a) => new ElectricVoltageValue(a.Value * factor, a.Unit);

        public static ElectricVoltageValue operator /(ElectricVoltageValue a, double divisor) => new ElectricVoltageValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 3.3 V / 1100 mV = 3.3 / 1.1 = 3.
        /// </summary>
        public static double operator /(ElectricVoltageValue a, ElectricVoltageValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricVoltageValue From(DimValue value) => new ElectricVoltageValue(value.Value, (ElectricVoltageUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A voltage; a bare number is in millivolts. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricVoltageMillivoltValue : IDimValue, IEquatable<ElectricVoltageMillivoltValue>, IComparable<ElectricVoltageMillivoltValue>
    {
        /// <summary>
        /// Zero millivolts.
        /// </summary>
        public static readonly ElectricVoltageMillivoltValue Zero = new ElectricVoltageMillivoltValue(0);

        /// <summary>
        /// A bare number is in millivolts: 150 is 150 mV, which is 0.15 V.
        /// </summary>
        public ElectricVoltageMillivoltValue(double value)
            : this(value, ElectricVoltageUnit.MilliVolts)
        {
        }

        /// <summary>
        /// Stored as given. This constructor does not convert, unlike the cast from
        /// ElectricVoltageValue, which always turns the value into millivolts first.
        /// </summary>
        public ElectricVoltageMillivoltValue(double value, ElectricVoltageUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        /// <summary>A voltage in millivolts, e.g. 0.15 V gives 150 mV.</summary>
        public static explicit operator ElectricVoltageMillivoltValue(ElectricVoltageValue value) =>
            new ElectricVoltageMillivoltValue(value.ConvertTo(ElectricVoltageUnit.MilliVolts).Value, ElectricVoltageUnit.MilliVolts);

        public double Value { get; }

        public ElectricVoltageUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 150 mV converted to ElectricVoltageUnit.Volt is 0.15 V, and the type stays the millivolt
        /// value.
        /// </summary>
        public ElectricVoltageMillivoltValue ConvertTo(ElectricVoltageUnit unit) => new ElectricVoltageMillivoltValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricVoltageMillivoltValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricVoltageMillivoltValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricVoltageUnit.MilliVolts is the default, so "150" reads as 150 mV.
        /// </summary>
        public static ElectricVoltageMillivoltValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricVoltageUnit.MilliVolts));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricVoltageMillivoltValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricVoltageMillivoltValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricVoltageUnit.MilliVolts, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricVoltageUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricVoltageMillivoltValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed ElectricVoltageValue of 0.15 V is compared with
        /// 150 mV as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricVoltageMillivoltValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// Keeps the unit in the DimValue, so a millivolt-typed value held in volts stays in volts.
        /// </summary>
        public static implicit operator DimValue(ElectricVoltageMillivoltValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricVoltageMillivoltValue(DimValue value)
        {
            // Only voltage ids pass the round trip through ElectricVoltageUnit.
            if (value.DimUnitId != (ElectricVoltageUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricVoltageMillivoltValue.");
            }

            // Keeps the unit: a DimValue in volts gives a millivolt-typed value in volts, unlike
            // the cast from ElectricVoltageValue, which converts.
            return new ElectricVoltageMillivoltValue(value.Value, (ElectricVoltageUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.Equals(b);

        public static bool operator !=(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => !a.Equals(b);

        public static bool operator <(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 100 mV + 0.05 V turns 0.05 V into 50 mV and gives 150 mV.
        /// </summary>
        public static ElectricVoltageMillivoltValue operator +(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => new ElectricVoltageMillivoltValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 150 mV − 0.1 V gives 50 mV, in a's unit.
        /// </summary>
        public static ElectricVoltageMillivoltValue operator -(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => new ElectricVoltageMillivoltValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricVoltageMillivoltValue operator -(ElectricVoltageMillivoltValue a) => new ElectricVoltageMillivoltValue(-a.Value, a.Unit);

        public static ElectricVoltageMillivoltValue operator *(ElectricVoltageMillivoltValue a, double factor) => new ElectricVoltageMillivoltValue(a.Value * factor, a.Unit);

        public static ElectricVoltageMillivoltValue operator *(double factor, ElectricVoltageMillivoltValue a) => new ElectricVoltageMillivoltValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static ElectricVoltageMillivoltValue operator /(ElectricVoltageMillivoltValue a, double divisor) => new ElectricVoltageMillivoltValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 150 mV / 0.3 V = 150 / 300 = 0.5.
        /// </summary>
        public static double operator /(ElectricVoltageMillivoltValue a, ElectricVoltageMillivoltValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricVoltageMillivoltValue From(DimValue value) => new ElectricVoltageMillivoltValue(value.Value, (ElectricVoltageUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A current; a bare number is in amperes. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricCurrentValue : IDimValue, IEquatable<ElectricCurrentValue>, IComparable<ElectricCurrentValue>
    {
        /// <summary>
        /// Zero amperes.
        /// </summary>
        public static readonly ElectricCurrentValue Zero = new ElectricCurrentValue(0);

        /// <summary>
        /// A bare number is in amperes: 0.5 is 0.5 A.
        /// </summary>
        public ElectricCurrentValue(double value)
            : this(value, ElectricCurrentUnit.Ampere)
        {
        }

        /// <summary>
        /// Stored as given; a current may hold any ElectricCurrentUnit.
        /// </summary>
        public ElectricCurrentValue(double value, ElectricCurrentUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricCurrentUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays ElectricCurrentValue and only the unit changes; the number comes from
        /// DimUnitRepository.Convert.
        /// </summary>
        public ElectricCurrentValue ConvertTo(ElectricCurrentUnit unit) => new ElectricCurrentValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        /// <summary>The current in the dimension's base unit (amperes).</summary>
        public ElectricCurrentValue ToStandardUnit() => (ElectricCurrentValue)((DimValue)this).ToStandardUnit();

        /// <summary>
        /// ToStandardUnit above uses the same DimValue route and then the checked explicit cast to
        /// come back typed.
        /// </summary>
        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricCurrentValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricCurrentValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricCurrentUnit.Ampere is the default, so "0.5" reads as 0.5 A.
        /// </summary>
        public static ElectricCurrentValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricCurrentUnit.Ampere));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricCurrentValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricCurrentValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricCurrentUnit.Ampere, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricCurrentUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricCurrentValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricCurrentValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// Keeps number and unit; ToStandardUnit starts from this DimValue.
        /// </summary>
        public static implicit operator DimValue(ElectricCurrentValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricCurrentValue(DimValue value)
        {
            // Only current ids pass the round trip through ElectricCurrentUnit, which is why
            // ToStandardUnit's cast back cannot hand out another dimension.
            if (value.DimUnitId != (ElectricCurrentUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricCurrentValue.");
            }

            // Keeps the unit; no conversion to amperes.
            return new ElectricCurrentValue(value.Value, (ElectricCurrentUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricCurrentValue a, ElectricCurrentValue b) => a.Equals(b);

        public static bool operator !=(ElectricCurrentValue a, ElectricCurrentValue b) => !a.Equals(b);

        public static bool operator <(ElectricCurrentValue a, ElectricCurrentValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricCurrentValue a, ElectricCurrentValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricCurrentValue a, ElectricCurrentValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricCurrentValue a, ElectricCurrentValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 2 A + 0.5 A gives 2.5 A. A b in another current unit is converted to a's unit first.
        /// </summary>
        public static ElectricCurrentValue operator +(ElectricCurrentValue a, ElectricCurrentValue b) => new ElectricCurrentValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCurrentValue operator -(ElectricCurrentValue a, ElectricCurrentValue b) => new ElectricCurrentValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCurrentValue operator -(ElectricCurrentValue a) => new ElectricCurrentValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 0.5 A * 4 is 2 A.
        /// </summary>
        public static ElectricCurrentValue operator *(ElectricCurrentValue a, double factor) => new ElectricCurrentValue(a.Value * factor, a.Unit);

        public static ElectricCurrentValue operator *(double factor, ElectricCurrentValue a) => new ElectricCurrentValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static ElectricCurrentValue operator /(ElectricCurrentValue a, double divisor) => new ElectricCurrentValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 3 A / 1.5 A = 2, after b is brought into a's unit.
        /// </summary>
        public static double operator /(ElectricCurrentValue a, ElectricCurrentValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricCurrentValue From(DimValue value) => new ElectricCurrentValue(value.Value, (ElectricCurrentUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A resistance; a bare number is in ohms. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricResistanceValue : IDimValue, IEquatable<ElectricResistanceValue>, IComparable<ElectricResistanceValue>
    {
        /// <summary>
        /// Zero ohms.
        /// </summary>
        public static readonly ElectricResistanceValue Zero = new ElectricResistanceValue(0);

        /// <summary>
        /// A bare number is in ohms: 4700 is 4700 Ω.
        /// </summary>
        public ElectricResistanceValue(double value)
            : this(value, ElectricResistanceUnit.Ohm)
        {
        }

        /// <summary>
        /// Stored as given. The unit may be any ElectricResistanceUnit, NanoohmMeter included.
        /// </summary>
        public ElectricResistanceValue(double value, ElectricResistanceUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricResistanceUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// Accepts any ElectricResistanceUnit as the target; the conversion itself is done by
        /// DimUnitRepository.
        /// </summary>
        public ElectricResistanceValue ConvertTo(ElectricResistanceUnit unit) => new ElectricResistanceValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricResistanceValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        /// <summary>
        /// Passes on to the three-argument Parse, which can also return a resistivity reading.
        /// </summary>
        public static ElectricResistanceValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>Resistivity (nOhm*m), which the resistance units hold too, is read as well.</summary>
        public static ElectricResistanceValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            DimText.TryParse(text, provider, preferences, Dimension.ElectricResistivity, ElectricResistanceUnit.NanoohmMeter, out var resistivity, out _)
                && !DimText.TryParse(text, provider, preferences, null, ElectricResistanceUnit.Ohm, out _, out _)
                ? From(resistivity)
                : From(DimText.Parse(text, provider, preferences, null, ElectricResistanceUnit.Ohm));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricResistanceValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        /// <summary>
        /// The plain ohm reading is tried first. The resistivity reading, with
        /// Dimension.ElectricResistivity in the dimension slot and NanoohmMeter as the default,
        /// runs only when that fails. The three-argument Parse prefers the ohm reading in the same
        /// way.
        /// </summary>
        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricResistanceValue value)
        {
            // With ||, the second attempt runs only after the first returned false and writes the
            // same dimValue. Text accepted both ways is therefore read as a resistance.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricResistanceUnit.Ohm, out var dimValue, out _)
                || DimText.TryParse(text, provider, preferences, Dimension.ElectricResistivity, ElectricResistanceUnit.NanoohmMeter, out dimValue, out _);
            // From casts UnitId to ElectricResistanceUnit for either reading; the resistivity
            // result is held in an ElectricResistanceUnit such as NanoohmMeter.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>
        /// Reads invariant text, an RKM code first ("4K7", "10k", see PowerDimensions.RkmCode), else a value whose
        /// bare number is in defaultUnit; the result is in defaultUnit.
        /// </summary>
        public static bool TryParse(string text, ElectricResistanceUnit defaultUnit, out ElectricResistanceValue value)
        {
            // The RKM code is tried before ordinary text, so text both readers accept gives the
            // RKM result. The code comes back as a number of ohms, as the Ohm unit on the next
            // line shows.
            if (PowerDimensions.RkmCode.TryParseResistance(text, out var code))
            {
                // Converted to defaultUnit, so both branches return the same unit. "4K7", which
                // RKM reads as 4.7 kΩ, gives 4700 with defaultUnit Ohm.
                value = new ElectricResistanceValue(code, ElectricResistanceUnit.Ohm).ConvertTo(defaultUnit);
                return true;
            }

            // Uses invariant culture and no preferences, and a bare number is taken in
            // defaultUnit.
            var parsed = DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, defaultUnit, out var dimValue, out _);
            // The result is converted to defaultUnit even when the text named another unit, so
            // callers always get defaultUnit back; the voltage overload keeps the text's unit
            // instead.
            value = parsed ? From(dimValue).ConvertTo(defaultUnit) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        /// <summary>
        /// A shorthand that fixes insertSpace to false, as on LengthValue.
        /// </summary>
        public string ToString(string format) => this.ToString(format, false);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricResistanceValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity by DimValue.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricResistanceValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricResistanceValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricResistanceValue(DimValue value)
        {
            // Only ids that survive the round trip through ElectricResistanceUnit pass. That holds
            // for the resistivity units this type reads, since they are ElectricResistanceUnit
            // values too.
            if (value.DimUnitId != (ElectricResistanceUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricResistanceValue.");
            }

            // Keeps the unit; the number is not converted to ohms.
            return new ElectricResistanceValue(value.Value, (ElectricResistanceUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricResistanceValue a, ElectricResistanceValue b) => a.Equals(b);

        public static bool operator !=(ElectricResistanceValue a, ElectricResistanceValue b) => !a.Equals(b);

        public static bool operator <(ElectricResistanceValue a, ElectricResistanceValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricResistanceValue a, ElectricResistanceValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricResistanceValue a, ElectricResistanceValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricResistanceValue a, ElectricResistanceValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 4700 Ω + 300 Ω gives 5000 Ω. A b in another resistance unit is converted to a's unit
        /// first.
        /// </summary>
        public static ElectricResistanceValue operator +(ElectricResistanceValue a, ElectricResistanceValue b) => new ElectricResistanceValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricResistanceValue operator -(ElectricResistanceValue a, ElectricResistanceValue b) => new ElectricResistanceValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricResistanceValue operator -(ElectricResistanceValue a) => new ElectricResistanceValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 4700 Ω * 2 is 9400 Ω.
        /// </summary>
        public static ElectricResistanceValue operator *(ElectricResistanceValue a, double factor) => new ElectricResistanceValue(a.Value * factor, a.Unit);

        public static ElectricResistanceValue operator *(double factor, ElectricResistanceValue a) => new ElectricResistanceValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static ElectricResistanceValue operator /(ElectricResistanceValue a, double divisor) => new ElectricResistanceValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 10000 Ω / 4700 Ω is about 2.128.
        /// </summary>
        public static double operator /(ElectricResistanceValue a, ElectricResistanceValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results read for resistance or resistivity.
        /// </summary>
        private static ElectricResistanceValue From(DimValue value) => new ElectricResistanceValue(value.Value, (ElectricResistanceUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A capacitance; a bare number is in farads. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricCapacitanceValue : IDimValue, IEquatable<ElectricCapacitanceValue>, IComparable<ElectricCapacitanceValue>
    {
        /// <summary>
        /// Zero farads.
        /// </summary>
        public static readonly ElectricCapacitanceValue Zero = new ElectricCapacitanceValue(0);

        /// <summary>
        /// A bare number is in farads: 1e-7 is 100 nF.
        /// </summary>
        public ElectricCapacitanceValue(double value)
            : this(value, ElectricCapacitanceUnit.Farad)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricCapacitanceUnit may be held.
        /// </summary>
        public ElectricCapacitanceValue(double value, ElectricCapacitanceUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricCapacitanceUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays ElectricCapacitanceValue; the number comes from
        /// DimUnitRepository.Convert.
        /// </summary>
        public ElectricCapacitanceValue ConvertTo(ElectricCapacitanceUnit unit) => new ElectricCapacitanceValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricCapacitanceValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricCapacitanceValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricCapacitanceUnit.Farad is the default, so "1e-7" reads as 1e-7 F if DimText
        /// accepts that form.
        /// </summary>
        public static ElectricCapacitanceValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricCapacitanceUnit.Farad));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricCapacitanceValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricCapacitanceValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricCapacitanceUnit.Farad, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricCapacitanceUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        /// <summary>
        /// Reads invariant text, an RKM code first ("4K7", "10k", see PowerDimensions.RkmCode), else a value whose
        /// bare number is in defaultUnit; the result is in defaultUnit.
        /// </summary>
        public static bool TryParse(string text, ElectricCapacitanceUnit defaultUnit, out ElectricCapacitanceValue value)
        {
            // The RKM reader for capacitance is tried first. It yields a number of farads, as the
            // Farad unit on the next line shows.
            if (PowerDimensions.RkmCode.TryParseCapacitance(text, out var code))
            {
                // Converted to defaultUnit; with Farad the number is returned as it was read.
                value = new ElectricCapacitanceValue(code, ElectricCapacitanceUnit.Farad).ConvertTo(defaultUnit);
                return true;
            }

            // Uses invariant culture and no preferences, and a bare number is taken in
            // defaultUnit.
            var parsed = DimText.TryParse(text, CultureInfo.InvariantCulture, null, null, defaultUnit, out var dimValue, out _);
            // Like the resistance overload, the result is converted to defaultUnit whichever unit
            // the text named.
            value = parsed ? From(dimValue).ConvertTo(defaultUnit) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricCapacitanceValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricCapacitanceValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricCapacitanceValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricCapacitanceValue(DimValue value)
        {
            // Only capacitance ids pass the round trip through ElectricCapacitanceUnit.
            if (value.DimUnitId != (ElectricCapacitanceUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricCapacitanceValue.");
            }

            // Keeps the unit; no conversion to farads.
            return new ElectricCapacitanceValue(value.Value, (ElectricCapacitanceUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.Equals(b);

        public static bool operator !=(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => !a.Equals(b);

        public static bool operator <(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1e-7 F + 5e-8 F gives 1.5e-7 F. A b in another capacitance unit is converted to a's unit
        /// first.
        /// </summary>
        public static ElectricCapacitanceValue operator +(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => new ElectricCapacitanceValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCapacitanceValue operator -(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => new ElectricCapacitanceValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCapacitanceValue operator -(ElectricCapacitanceValue a) => new ElectricCapacitanceValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 1e-7 F * 10 is 1e-6 F.
        /// </summary>
        public static ElectricCapacitanceValue operator *(ElectricCapacitanceValue a, double factor) => new ElectricCapacitanceValue(a.Value * factor, a.Unit);

        public static ElectricCapacitanceValue operator *(double factor, ElectricCapacitanceValue a) => new ElectricCapacitanceValue(a.Value * factor, a.Unit);

        public static ElectricCapacitanceValue operator /(ElectricCapacitanceValue a, double divisor) => new ElectricCapacitanceValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 1e-6 F / 1e-7 F = 10.
        /// </summary>
        public static double operator /(ElectricCapacitanceValue a, ElectricCapacitanceValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricCapacitanceValue From(DimValue value) => new ElectricCapacitanceValue(value.Value, (ElectricCapacitanceUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// An inductance; a bare number is in henries. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricInductanceValue : IDimValue, IEquatable<ElectricInductanceValue>, IComparable<ElectricInductanceValue>
    {
        /// <summary>
        /// Zero henries.
        /// </summary>
        public static readonly ElectricInductanceValue Zero = new ElectricInductanceValue(0);

        /// <summary>
        /// A bare number is in henries: 0.000001 is 1 µH.
        /// </summary>
        public ElectricInductanceValue(double value)
            : this(value, ElectricInductanceUnit.Henry)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricInductanceUnit may be held.
        /// </summary>
        public ElectricInductanceValue(double value, ElectricInductanceUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricInductanceUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays ElectricInductanceValue and only the unit changes.
        /// </summary>
        public ElectricInductanceValue ConvertTo(ElectricInductanceUnit unit) => new ElectricInductanceValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricInductanceValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricInductanceValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricInductanceUnit.Henry is the default, so a bare number reads as henries.
        /// </summary>
        public static ElectricInductanceValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricInductanceUnit.Henry));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricInductanceValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricInductanceValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricInductanceUnit.Henry, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricInductanceUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricInductanceValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricInductanceValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricInductanceValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricInductanceValue(DimValue value)
        {
            // Only inductance ids pass the round trip through ElectricInductanceUnit.
            if (value.DimUnitId != (ElectricInductanceUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricInductanceValue.");
            }

            // Keeps the unit; no conversion to henries.
            return new ElectricInductanceValue(value.Value, (ElectricInductanceUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricInductanceValue a, ElectricInductanceValue b) => a.Equals(b);

        public static bool operator !=(ElectricInductanceValue a, ElectricInductanceValue b) => !a.Equals(b);

        public static bool operator <(ElectricInductanceValue a, ElectricInductanceValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricInductanceValue a, ElectricInductanceValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricInductanceValue a, ElectricInductanceValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricInductanceValue a, ElectricInductanceValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1e-6 H + 5e-7 H gives 1.5e-6 H. A b in another inductance unit is converted to a's unit
        /// first.
        /// </summary>
        public static ElectricInductanceValue operator +(ElectricInductanceValue a, ElectricInductanceValue b) => new ElectricInductanceValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricInductanceValue operator -(ElectricInductanceValue a, ElectricInductanceValue b) => new ElectricInductanceValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricInductanceValue operator -(ElectricInductanceValue a) => new ElectricInductanceValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 1e-6 H * 3 is 3e-6 H.
        /// </summary>
        public static ElectricInductanceValue operator *(ElectricInductanceValue a, double factor) => new ElectricInductanceValue(a.Value * factor, a.Unit);

        public static ElectricInductanceValue operator *(double factor, ElectricInductanceValue a) => new ElectricInductanceValue(a.Value * factor, a.Unit);

        public static ElectricInductanceValue operator /(ElectricInductanceValue a, double divisor) => new ElectricInductanceValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 2e-6 H / 1e-6 H = 2.
        /// </summary>
        public static double operator /(ElectricInductanceValue a, ElectricInductanceValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricInductanceValue From(DimValue value) => new ElectricInductanceValue(value.Value, (ElectricInductanceUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A conductance; a bare number is in siemens. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricConductanceValue : IDimValue, IEquatable<ElectricConductanceValue>, IComparable<ElectricConductanceValue>
    {
        /// <summary>
        /// Zero siemens.
        /// </summary>
        public static readonly ElectricConductanceValue Zero = new ElectricConductanceValue(0);

        /// <summary>
        /// A bare number is in siemens: 0.02 is 0.02 S.
        /// </summary>
        public ElectricConductanceValue(double value)
            : this(value, ElectricConductanceUnit.Siemens)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricConductanceUnit may be held.
        /// </summary>
        public ElectricConductanceValue(double value, ElectricConductanceUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricConductanceUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays ElectricConductanceValue and only the unit changes.
        /// </summary>
        public ElectricConductanceValue ConvertTo(ElectricConductanceUnit unit) => new ElectricConductanceValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricConductanceValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricConductanceValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricConductanceUnit.Siemens is the default, so a bare number reads as siemens.
        /// </summary>
        public static ElectricConductanceValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricConductanceUnit.Siemens));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricConductanceValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricConductanceValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricConductanceUnit.Siemens, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricConductanceUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricConductanceValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricConductanceValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricConductanceValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricConductanceValue(DimValue value)
        {
            // Only conductance ids pass the round trip through ElectricConductanceUnit.
            if (value.DimUnitId != (ElectricConductanceUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricConductanceValue.");
            }

            return new ElectricConductanceValue(value.Value, (ElectricConductanceUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricConductanceValue a, ElectricConductanceValue b) => a.Equals(b);

        public static bool operator !=(ElectricConductanceValue a, ElectricConductanceValue b) => !a.Equals(b);

        public static bool operator <(ElectricConductanceValue a, ElectricConductanceValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricConductanceValue a, ElectricConductanceValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricConductanceValue a, ElectricConductanceValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricConductanceValue a, ElectricConductanceValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 0.02 S + 0.03 S gives 0.05 S. A b in another conductance unit is converted to a's unit
        /// first.
        /// </summary>
        public static ElectricConductanceValue operator +(ElectricConductanceValue a, ElectricConductanceValue b) => new ElectricConductanceValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricConductanceValue operator -(ElectricConductanceValue a, ElectricConductanceValue b) => new ElectricConductanceValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricConductanceValue operator -(ElectricConductanceValue a) => new ElectricConductanceValue(-a.Value, a.Unit);

        public static ElectricConductanceValue operator *(ElectricConductanceValue a, double factor) => new ElectricConductanceValue(a.Value * factor, a.Unit);

        public static ElectricConductanceValue operator *(double factor, ElectricConductanceValue a) => new ElectricConductanceValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static ElectricConductanceValue operator /(ElectricConductanceValue a, double divisor) => new ElectricConductanceValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 0.05 S / 0.02 S = 2.5.
        /// </summary>
        public static double operator /(ElectricConductanceValue a, ElectricConductanceValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricConductanceValue From(DimValue value) => new ElectricConductanceValue(value.Value, (ElectricConductanceUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A charge; a bare number is in coulombs. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricChargeValue : IDimValue, IEquatable<ElectricChargeValue>, IComparable<ElectricChargeValue>
    {
        /// <summary>
        /// Zero coulombs.
        /// </summary>
        public static readonly ElectricChargeValue Zero = new ElectricChargeValue(0);

        /// <summary>
        /// A bare number is in coulombs: 0.001 is 1 mC.
        /// </summary>
        public ElectricChargeValue(double value)
            : this(value, ElectricChargeUnit.Coulombs)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricChargeUnit may be held.
        /// </summary>
        public ElectricChargeValue(double value, ElectricChargeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricChargeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays ElectricChargeValue and only the unit changes.
        /// </summary>
        public ElectricChargeValue ConvertTo(ElectricChargeUnit unit) => new ElectricChargeValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricChargeValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricChargeValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricChargeUnit.Coulombs is the default, so a bare number reads as coulombs.
        /// </summary>
        public static ElectricChargeValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricChargeUnit.Coulombs));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricChargeValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricChargeValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricChargeUnit.Coulombs, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricChargeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricChargeValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricChargeValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricChargeValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricChargeValue(DimValue value)
        {
            // Only charge ids pass the round trip through ElectricChargeUnit.
            if (value.DimUnitId != (ElectricChargeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricChargeValue.");
            }

            return new ElectricChargeValue(value.Value, (ElectricChargeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricChargeValue a, ElectricChargeValue b) => a.Equals(b);

        public static bool operator !=(ElectricChargeValue a, ElectricChargeValue b) => !a.Equals(b);

        public static bool operator <(ElectricChargeValue a, ElectricChargeValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricChargeValue a, ElectricChargeValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricChargeValue a, ElectricChargeValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricChargeValue a, ElectricChargeValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 0.001 C + 0.002 C gives 0.003 C. A b in another charge unit is converted to a's unit
        /// first.
        /// </summary>
        public static ElectricChargeValue operator +(ElectricChargeValue a, ElectricChargeValue b) => new ElectricChargeValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricChargeValue operator -(ElectricChargeValue a, ElectricChargeValue b) => new ElectricChargeValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricChargeValue operator -(ElectricChargeValue a) => new ElectricChargeValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 0.003 C * 2 is 0.006 C.
        /// </summary>
        public static ElectricChargeValue operator *(ElectricChargeValue a, double factor) => new ElectricChargeValue(a.Value * factor, a.Unit);

        public static ElectricChargeValue operator *(double factor, ElectricChargeValue a) => new ElectricChargeValue(a.Value * factor, a.Unit);

        public static ElectricChargeValue operator /(ElectricChargeValue a, double divisor) => new ElectricChargeValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 0.003 C / 0.001 C = 3.
        /// </summary>
        public static double operator /(ElectricChargeValue a, ElectricChargeValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricChargeValue From(DimValue value) => new ElectricChargeValue(value.Value, (ElectricChargeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A power; a bare number is in watts. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct PowerValue : IDimValue, IEquatable<PowerValue>, IComparable<PowerValue>
    {
        /// <summary>
        /// Zero watts.
        /// </summary>
        public static readonly PowerValue Zero = new PowerValue(0);

        /// <summary>
        /// A bare number is in watts: 0.25 is a quarter watt.
        /// </summary>
        public PowerValue(double value)
            : this(value, PowerUnit.Watts)
        {
        }

        /// <summary>
        /// Stored as given, so any PowerUnit may be held.
        /// </summary>
        public PowerValue(double value, PowerUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public PowerUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays PowerValue and only the unit changes.
        /// </summary>
        public PowerValue ConvertTo(PowerUnit unit) => new PowerValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static PowerValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static PowerValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// PowerUnit.Watts is the default, so "0.25" reads as 0.25 W.
        /// </summary>
        public static PowerValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, PowerUnit.Watts));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out PowerValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out PowerValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, PowerUnit.Watts, out var dimValue, out _);
            // On failure value is default, 0 in the zero PowerUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(PowerValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(PowerValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(PowerValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator PowerValue(DimValue value)
        {
            // Only power ids pass the round trip through PowerUnit.
            if (value.DimUnitId != (PowerUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a PowerValue.");
            }

            return new PowerValue(value.Value, (PowerUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(PowerValue a, PowerValue b) => a.Equals(b);

        public static bool operator !=(PowerValue a, PowerValue b) => !a.Equals(b);

        public static bool operator <(PowerValue a, PowerValue b) => a.CompareTo(b) < 0;

        public static bool operator >(PowerValue a, PowerValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(PowerValue a, PowerValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(PowerValue a, PowerValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 0.25 W + 0.125 W gives 0.375 W. A b in another power unit is converted to a's unit
        /// first.
        /// </summary>
        public static PowerValue operator +(PowerValue a, PowerValue b) => new PowerValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static PowerValue operator -(PowerValue a, PowerValue b) => new PowerValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static PowerValue operator -(PowerValue a) => new PowerValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 0.25 W * 4 is 1 W.
        /// </summary>
        public static PowerValue operator *(PowerValue a, double factor) => new PowerValue(a.Value * factor, a.Unit);

        public static PowerValue operator *(double factor, PowerValue a) => new PowerValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static PowerValue operator /(PowerValue a, double divisor) => new PowerValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 1 W / 0.25 W = 4.
        /// </summary>
        public static double operator /(PowerValue a, PowerValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static PowerValue From(DimValue value) => new PowerValue(value.Value, (PowerUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A frequency; a bare number is in hertz. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct FrequencyValue : IDimValue, IEquatable<FrequencyValue>, IComparable<FrequencyValue>
    {
        /// <summary>
        /// Zero hertz.
        /// </summary>
        public static readonly FrequencyValue Zero = new FrequencyValue(0);

        /// <summary>
        /// A bare number is in hertz: 1e6 is 1 MHz.
        /// </summary>
        public FrequencyValue(double value)
            : this(value, FrequencyUnit.Hertz)
        {
        }

        /// <summary>
        /// Stored as given, so any FrequencyUnit may be held.
        /// </summary>
        public FrequencyValue(double value, FrequencyUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public FrequencyUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays FrequencyValue and only the unit changes.
        /// </summary>
        public FrequencyValue ConvertTo(FrequencyUnit unit) => new FrequencyValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static FrequencyValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static FrequencyValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// FrequencyUnit.Hertz is the default, so a bare number reads as hertz.
        /// </summary>
        public static FrequencyValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, FrequencyUnit.Hertz));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out FrequencyValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out FrequencyValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, FrequencyUnit.Hertz, out var dimValue, out _);
            // On failure value is default, 0 in the zero FrequencyUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(FrequencyValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(FrequencyValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(FrequencyValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator FrequencyValue(DimValue value)
        {
            // Only frequency ids pass the round trip through FrequencyUnit.
            if (value.DimUnitId != (FrequencyUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a FrequencyValue.");
            }

            return new FrequencyValue(value.Value, (FrequencyUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(FrequencyValue a, FrequencyValue b) => a.Equals(b);

        public static bool operator !=(FrequencyValue a, FrequencyValue b) => !a.Equals(b);

        public static bool operator <(FrequencyValue a, FrequencyValue b) => a.CompareTo(b) < 0;

        public static bool operator >(FrequencyValue a, FrequencyValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(FrequencyValue a, FrequencyValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(FrequencyValue a, FrequencyValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 1e6 Hz + 5e5 Hz gives 1.5e6 Hz, in a's unit.
        /// </summary>
        public static FrequencyValue operator +(FrequencyValue a, FrequencyValue b) => new FrequencyValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static FrequencyValue operator -(FrequencyValue a, FrequencyValue b) => new FrequencyValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static FrequencyValue operator -(FrequencyValue a) => new FrequencyValue(-a.Value, a.Unit);

        public static FrequencyValue operator *(FrequencyValue a, double factor) => new FrequencyValue(a.Value * factor, a.Unit);

        public static FrequencyValue operator *(double factor, FrequencyValue a) => new FrequencyValue(a.Value * factor, a.Unit);

        /// <summary>
        /// A zero divisor gives infinity or NaN.
        /// </summary>
        public static FrequencyValue operator /(FrequencyValue a, double divisor) => new FrequencyValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 2e6 Hz / 5e5 Hz = 4.
        /// </summary>
        public static double operator /(FrequencyValue a, FrequencyValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static FrequencyValue From(DimValue value) => new FrequencyValue(value.Value, (FrequencyUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A temperature; a bare number is in degrees Celsius. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct TemperatureValue : IDimValue, IEquatable<TemperatureValue>, IComparable<TemperatureValue>
    {
        /// <summary>
        /// 0 °C, held in Celsius.
        /// </summary>
        public static readonly TemperatureValue Zero = new TemperatureValue(0);

        /// <summary>
        /// A bare number is in degrees Celsius: 25 is 25 °C.
        /// </summary>
        public TemperatureValue(double value)
            : this(value, TemperatureUnit.Celsius)
        {
        }

        /// <summary>
        /// Stored as given, so any TemperatureUnit may be held.
        /// </summary>
        public TemperatureValue(double value, TemperatureUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public TemperatureUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The number comes from DimUnitRepository.Convert between the two temperature units; the
        /// type stays TemperatureValue.
        /// </summary>
        public TemperatureValue ConvertTo(TemperatureUnit unit) => new TemperatureValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static TemperatureValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static TemperatureValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// TemperatureUnit.Celsius is the default, so "25" reads as 25 °C.
        /// </summary>
        public static TemperatureValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, TemperatureUnit.Celsius));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out TemperatureValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out TemperatureValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, TemperatureUnit.Celsius, out var dimValue, out _);
            // On failure value is default, 0 in the zero TemperatureUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(TemperatureValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity by DimValue.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(TemperatureValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(TemperatureValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator TemperatureValue(DimValue value)
        {
            // Only temperature ids pass the round trip through TemperatureUnit.
            if (value.DimUnitId != (TemperatureUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a TemperatureValue.");
            }

            return new TemperatureValue(value.Value, (TemperatureUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(TemperatureValue a, TemperatureValue b) => a.Equals(b);

        public static bool operator !=(TemperatureValue a, TemperatureValue b) => !a.Equals(b);

        public static bool operator <(TemperatureValue a, TemperatureValue b) => a.CompareTo(b) < 0;

        public static bool operator >(TemperatureValue a, TemperatureValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(TemperatureValue a, TemperatureValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(TemperatureValue a, TemperatureValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// The numbers are added after b goes through the same ConvertTo as any other value: 20 °C
        /// + 5 °C gives 25 °C.
        /// </summary>
        public static TemperatureValue operator +(TemperatureValue a, TemperatureValue b) => new TemperatureValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static TemperatureValue operator -(TemperatureValue a, TemperatureValue b) => new TemperatureValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// Negates the number in its own unit: −(20 °C) is −20 °C.
        /// </summary>
        public static TemperatureValue operator -(TemperatureValue a) => new TemperatureValue(-a.Value, a.Unit);

        public static TemperatureValue operator *(TemperatureValue a, double factor) => new TemperatureValue(a.Value * factor, a.Unit);

        public static TemperatureValue operator *(double factor, TemperatureValue a) => new TemperatureValue(a.Value * factor, a.Unit);

        /// <summary>
        /// The number is divided in its own unit: 30 °C / 2 is 15 °C.
        /// </summary>
        public static TemperatureValue operator /(TemperatureValue a, double divisor) => new TemperatureValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// The numbers are divided in a's unit: 30 °C / 15 °C = 2.
        /// </summary>
        public static double operator /(TemperatureValue a, TemperatureValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static TemperatureValue From(DimValue value) => new TemperatureValue(value.Value, (TemperatureUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A relative value; a bare number is in percent. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct RelativePercentValue : IDimValue, IEquatable<RelativePercentValue>, IComparable<RelativePercentValue>
    {
        /// <summary>
        /// Zero percent.
        /// </summary>
        public static readonly RelativePercentValue Zero = new RelativePercentValue(0);

        /// <summary>
        /// A bare number is in percent: 12.5 is 12.5 %.
        /// </summary>
        public RelativePercentValue(double value)
            : this(value, RelativeUnit.Percent)
        {
        }

        /// <summary>
        /// Stored as given. A percent-typed value can hold a plain ratio, as the RelativeValue cast
        /// produces.
        /// </summary>
        public RelativePercentValue(double value, RelativeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        /// <summary>
        /// Copies both parts, so a copy of a Ratio-unit value is still in Ratio and not turned into
        /// percent.
        /// </summary>
        public RelativePercentValue(RelativePercentValue other)
            : this(other.Value, other.Unit)
        {
        }

        public double Value { get; }

        public RelativeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 50 % converted to RelativeUnit.Ratio gives 0.5, with 1 being 100 % as RelativeValue's
        /// summary puts it; the type stays RelativePercentValue.
        /// </summary>
        public RelativePercentValue ConvertTo(RelativeUnit unit) => new RelativePercentValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static RelativePercentValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static RelativePercentValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// RelativeUnit.Percent is the default, so "12.5" reads as 12.5 %.
        /// </summary>
        public static RelativePercentValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, RelativeUnit.Percent));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out RelativePercentValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out RelativePercentValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, RelativeUnit.Percent, out var dimValue, out _);
            // On failure value is default, 0 in the zero RelativeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(RelativePercentValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed RelativeValue of 0.5 is compared with 50 % as a
        /// quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(RelativePercentValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// The explicit casts below build the struct directly. The double cast reads a plain number
        /// as percent, and the RelativeValue cast keeps the unit, so a RelativeValue of 0.5 becomes
        /// a percent-typed 0.5 in Ratio, equal to 50 %.
        /// </summary>
        public static implicit operator DimValue(RelativePercentValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A plain number of percent (as the board stores it).</summary>
        public static explicit operator RelativePercentValue(double value) => new RelativePercentValue(value);

        /// <summary>The same ratio: both kinds of relative value share the relative units.</summary>
        public static explicit operator RelativePercentValue(RelativeValue value) => new RelativePercentValue(value.Value, value.Unit);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator RelativePercentValue(DimValue value)
        {
            // Only relative ids pass the round trip through RelativeUnit.
            if (value.DimUnitId != (RelativeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a RelativePercentValue.");
            }

            // Keeps the unit; no conversion to percent.
            return new RelativePercentValue(value.Value, (RelativeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(RelativePercentValue a, RelativePercentValue b) => a.Equals(b);

        public static bool operator !=(RelativePercentValue a, RelativePercentValue b) => !a.Equals(b);

        public static bool operator <(RelativePercentValue a, RelativePercentValue b) => a.CompareTo(b) < 0;

        public static bool operator >(RelativePercentValue a, RelativePercentValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(RelativePercentValue a, RelativePercentValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(RelativePercentValue a, RelativePercentValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 50 % + 0.25 (Ratio) turns 0.25 into 25 % and gives 75 %.
        /// </summary>
        public static RelativePercentValue operator +(RelativePercentValue a, RelativePercentValue b) => new RelativePercentValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// 50 % − 0.25 (Ratio) gives 25 %, in a's unit.
        /// </summary>
        public static RelativePercentValue operator -(RelativePercentValue a, RelativePercentValue b) => new RelativePercentValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static RelativePercentValue operator -(RelativePercentValue a) => new RelativePercentValue(-a.Value, a.Unit);

        public static RelativePercentValue operator *(RelativePercentValue a, double factor) => new RelativePercentValue(a.Value * factor, a.Unit);

        public static RelativePercentValue operator *(double factor, RelativePercentValue a) => new RelativePercentValue(a.Value * factor, a.Unit);

        public static RelativePercentValue operator /(RelativePercentValue a, double divisor) => new RelativePercentValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 50 % / 0.25 (Ratio) = 50 / 25 = 2.
        /// </summary>
        public static double operator /(RelativePercentValue a, RelativePercentValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static RelativePercentValue From(DimValue value) => new RelativePercentValue(value.Value, (RelativeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A relative value; a bare number is a plain ratio (1 is 100 %). Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct RelativeValue : IDimValue, IEquatable<RelativeValue>, IComparable<RelativeValue>
    {
        /// <summary>
        /// Zero as a plain ratio.
        /// </summary>
        public static readonly RelativeValue Zero = new RelativeValue(0);

        /// <summary>
        /// A bare number is a ratio: 0.5 is 50 %.
        /// </summary>
        public RelativeValue(double value)
            : this(value, RelativeUnit.Ratio)
        {
        }

        /// <summary>
        /// Stored as given, so a RelativeValue may hold percent.
        /// </summary>
        public RelativeValue(double value, RelativeUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public RelativeUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// 0.5 converted to RelativeUnit.Percent gives 50; the type stays RelativeValue.
        /// </summary>
        public RelativeValue ConvertTo(RelativeUnit unit) => new RelativeValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static RelativeValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static RelativeValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// RelativeUnit.Ratio is the default, so "0.5" reads as 0.5 here and as 0.5 % in
        /// RelativePercentValue.
        /// </summary>
        public static RelativeValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, RelativeUnit.Ratio));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out RelativeValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out RelativeValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, RelativeUnit.Ratio, out var dimValue, out _);
            // On failure value is default, 0 in the zero RelativeUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(RelativeValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted, so a boxed RelativePercentValue of 50 is compared with 0.5 as
        /// a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(RelativeValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(RelativeValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator RelativeValue(DimValue value)
        {
            // Only relative ids pass the round trip through RelativeUnit.
            if (value.DimUnitId != (RelativeUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a RelativeValue.");
            }

            return new RelativeValue(value.Value, (RelativeUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(RelativeValue a, RelativeValue b) => a.Equals(b);

        public static bool operator !=(RelativeValue a, RelativeValue b) => !a.Equals(b);

        public static bool operator <(RelativeValue a, RelativeValue b) => a.CompareTo(b) < 0;

        public static bool operator >(RelativeValue a, RelativeValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(RelativeValue a, RelativeValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(RelativeValue a, RelativeValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 0.5 + 25 % turns 25 % into 0.25 and gives 0.75.
        /// </summary>
        public static RelativeValue operator +(RelativeValue a, RelativeValue b) => new RelativeValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static RelativeValue operator -(RelativeValue a, RelativeValue b) => new RelativeValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static RelativeValue operator -(RelativeValue a) => new RelativeValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 0.5 * 2 is 1, that is 100 %.
        /// </summary>
        public static RelativeValue operator *(RelativeValue a, double factor) => new RelativeValue(a.Value * factor, a.Unit);

        public static RelativeValue operator *(double factor, RelativeValue a) => new RelativeValue(a.Value * factor, a.Unit);

        public static RelativeValue operator /(RelativeValue a, double divisor) => new RelativeValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 0.5 / 25 % = 0.5 / 0.25 = 2.
        /// </summary>
        public static double operator /(RelativeValue a, RelativeValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static RelativeValue From(DimValue value) => new RelativeValue(value.Value, (RelativeUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A plain number. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct DimensionlessValue : IDimValue, IEquatable<DimensionlessValue>, IComparable<DimensionlessValue>
    {
        /// <summary>
        /// Zero in DimensionlessUnit.Unity.
        /// </summary>
        public static readonly DimensionlessValue Zero = new DimensionlessValue(0);

        /// <summary>
        /// A bare number is taken in DimensionlessUnit.Unity: 3 is 3.
        /// </summary>
        public DimensionlessValue(double value)
            : this(value, DimensionlessUnit.Unity)
        {
        }

        /// <summary>
        /// Stored as given, so any DimensionlessUnit may be held.
        /// </summary>
        public DimensionlessValue(double value, DimensionlessUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public DimensionlessUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays DimensionlessValue and only the unit changes.
        /// </summary>
        public DimensionlessValue ConvertTo(DimensionlessUnit unit) => new DimensionlessValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static DimensionlessValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static DimensionlessValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// DimensionlessUnit.Unity is the default for a bare number.
        /// </summary>
        public static DimensionlessValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, DimensionlessUnit.Unity));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out DimensionlessValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out DimensionlessValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, DimensionlessUnit.Unity, out var dimValue, out _);
            // On failure value is default, 0 in the zero DimensionlessUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(DimensionlessValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(DimensionlessValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(DimensionlessValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator DimensionlessValue(DimValue value)
        {
            // Only dimensionless ids pass the round trip through DimensionlessUnit.
            if (value.DimUnitId != (DimensionlessUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a DimensionlessValue.");
            }

            return new DimensionlessValue(value.Value, (DimensionlessUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(DimensionlessValue a, DimensionlessValue b) => a.Equals(b);

        public static bool operator !=(DimensionlessValue a, DimensionlessValue b) => !a.Equals(b);

        public static bool operator <(DimensionlessValue a, DimensionlessValue b) => a.CompareTo(b) < 0;

        public static bool operator >(DimensionlessValue a, DimensionlessValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(DimensionlessValue a, DimensionlessValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(DimensionlessValue a, DimensionlessValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 3 + 2 gives 5 in a's unit, after b is converted into it.
        /// </summary>
        public static DimensionlessValue operator +(DimensionlessValue a, DimensionlessValue b) => new DimensionlessValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static DimensionlessValue operator -(DimensionlessValue a, DimensionlessValue b) => new DimensionlessValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static DimensionlessValue operator -(DimensionlessValue a) => new DimensionlessValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 3 * 4 is 12.
        /// </summary>
        public static DimensionlessValue operator *(DimensionlessValue a, double factor) => new DimensionlessValue(a.Value * factor, a.Unit);

        public static DimensionlessValue operator *(double factor, DimensionlessValue a) => new DimensionlessValue(a.Value * factor, a.Unit);

        public static DimensionlessValue operator /(DimensionlessValue a, double divisor) => new DimensionlessValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 12 / 3 = 4 once both are in a's unit.
        /// </summary>
        public static double operator /(DimensionlessValue a, DimensionlessValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static DimensionlessValue From(DimValue value) => new DimensionlessValue(value.Value, (DimensionlessUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// An angle in degrees. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct AngleDegreeValue : IDimValue, IEquatable<AngleDegreeValue>, IComparable<AngleDegreeValue>
    {
        /// <summary>
        /// Zero degrees.
        /// </summary>
        public static readonly AngleDegreeValue Zero = new AngleDegreeValue(0);

        /// <summary>
        /// A bare number is in degrees: 90 is a right angle.
        /// </summary>
        public AngleDegreeValue(double value)
            : this(value, AngleUnit.Degree)
        {
        }

        /// <summary>
        /// Stored as given, so any AngleUnit may be held.
        /// </summary>
        public AngleDegreeValue(double value, AngleUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public AngleUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays AngleDegreeValue, and the cast to double then returns the number in the
        /// new unit, not in degrees.
        /// </summary>
        public AngleDegreeValue ConvertTo(AngleUnit unit) => new AngleDegreeValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static AngleDegreeValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static AngleDegreeValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// AngleUnit.Degree is the default, so "90" reads as 90°.
        /// </summary>
        public static AngleDegreeValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, AngleUnit.Degree));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out AngleDegreeValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out AngleDegreeValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, AngleUnit.Degree, out var dimValue, out _);
            // On failure value is default, 0 in the zero AngleUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(AngleDegreeValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(AngleDegreeValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        /// <summary>
        /// Keeps number and unit; unlike the double cast above, the DimValue records which unit the
        /// number is in.
        /// </summary>
        public static implicit operator DimValue(AngleDegreeValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A plain number of degrees, in and out (the board stores angles as degrees).</summary>
        public static explicit operator double(AngleDegreeValue value) => value.Value;

        /// <summary>
        /// The number becomes degrees through the one-argument constructor: (AngleDegreeValue)90.0
        /// is 90°. The reverse cast above returns Value unconverted, so a value held in another
        /// angle unit gives that unit's number.
        /// </summary>
        public static explicit operator AngleDegreeValue(double value) => new AngleDegreeValue(value);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator AngleDegreeValue(DimValue value)
        {
            // Only angle ids pass the round trip through AngleUnit.
            if (value.DimUnitId != (AngleUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a AngleDegreeValue.");
            }

            // Keeps the unit; a DimValue in another angle unit stays in it, and the double cast
            // then gives that unit's number.
            return new AngleDegreeValue(value.Value, (AngleUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(AngleDegreeValue a, AngleDegreeValue b) => a.Equals(b);

        public static bool operator !=(AngleDegreeValue a, AngleDegreeValue b) => !a.Equals(b);

        public static bool operator <(AngleDegreeValue a, AngleDegreeValue b) => a.CompareTo(b) < 0;

        public static bool operator >(AngleDegreeValue a, AngleDegreeValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(AngleDegreeValue a, AngleDegreeValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(AngleDegreeValue a, AngleDegreeValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 30° + 60° gives 90°. A b in another angle unit is converted to a's unit first.
        /// </summary>
        public static AngleDegreeValue operator +(AngleDegreeValue a, AngleDegreeValue b) => new AngleDegreeValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static AngleDegreeValue operator -(AngleDegreeValue a, AngleDegreeValue b) => new AngleDegreeValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        /// <summary>
        /// Negates the number in its own unit: −(30°) is −30°.
        /// </summary>
        public static AngleDegreeValue operator -(AngleDegreeValue a) => new AngleDegreeValue(-a.Value, a.Unit);

        public static AngleDegreeValue operator *(AngleDegreeValue a, double factor) => new AngleDegreeValue(a.Value * factor, a.Unit);

        public static AngleDegreeValue operator *(double factor, AngleDegreeValue a) => new AngleDegreeValue(a.Value * factor, a.Unit);

        /// <summary>
        /// 360° / 4 is 90°, and a zero divisor gives infinity or NaN.
        /// </summary>
        public static AngleDegreeValue operator /(AngleDegreeValue a, double divisor) => new AngleDegreeValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 90° / 30° = 3.
        /// </summary>
        public static double operator /(AngleDegreeValue a, AngleDegreeValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static AngleDegreeValue From(DimValue value) => new AngleDegreeValue(value.Value, (AngleUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A level in decibels. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct DecibelValue : IDimValue, IEquatable<DecibelValue>, IComparable<DecibelValue>
    {
        /// <summary>
        /// Zero in DecibelUnit.DecibelRatio.
        /// </summary>
        public static readonly DecibelValue Zero = new DecibelValue(0);

        /// <summary>
        /// A bare number is taken in DecibelUnit.DecibelRatio: 3 is 3 dB.
        /// </summary>
        public DecibelValue(double value)
            : this(value, DecibelUnit.DecibelRatio)
        {
        }

        /// <summary>
        /// Stored as given, so any DecibelUnit may be held.
        /// </summary>
        public DecibelValue(double value, DecibelUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public DecibelUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The number comes from DimUnitRepository.Convert between the two decibel units; the type
        /// stays DecibelValue.
        /// </summary>
        public DecibelValue ConvertTo(DecibelUnit unit) => new DecibelValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static DecibelValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static DecibelValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// DecibelUnit.DecibelRatio is the default for a bare number.
        /// </summary>
        public static DecibelValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, DecibelUnit.DecibelRatio));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out DecibelValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out DecibelValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, DecibelUnit.DecibelRatio, out var dimValue, out _);
            // On failure value is default, 0 in the zero DecibelUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(DecibelValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(DecibelValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(DecibelValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator DecibelValue(DimValue value)
        {
            // Only decibel ids pass the round trip through DecibelUnit.
            if (value.DimUnitId != (DecibelUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a DecibelValue.");
            }

            return new DecibelValue(value.Value, (DecibelUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(DecibelValue a, DecibelValue b) => a.Equals(b);

        public static bool operator !=(DecibelValue a, DecibelValue b) => !a.Equals(b);

        public static bool operator <(DecibelValue a, DecibelValue b) => a.CompareTo(b) < 0;

        public static bool operator >(DecibelValue a, DecibelValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(DecibelValue a, DecibelValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(DecibelValue a, DecibelValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// The numbers are added in a's unit, so 3 dB + 3 dB gives 6 dB.
        /// </summary>
        public static DecibelValue operator +(DecibelValue a, DecibelValue b) => new DecibelValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static DecibelValue operator -(DecibelValue a, DecibelValue b) => new DecibelValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static DecibelValue operator -(DecibelValue a) => new DecibelValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling multiplies the number: 3 dB * 2 is 6 dB.
        /// </summary>
        public static DecibelValue operator *(DecibelValue a, double factor) => new DecibelValue(a.Value * factor, a.Unit);

        public static DecibelValue operator *(double factor, DecibelValue a) => new DecibelValue(a.Value * factor, a.Unit);

        public static DecibelValue operator /(DecibelValue a, double divisor) => new DecibelValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 6 dB / 3 dB = 2 as numbers in a's unit.
        /// </summary>
        public static double operator /(DecibelValue a, DecibelValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static DecibelValue From(DimValue value) => new DecibelValue(value.Value, (DecibelUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A delay per length; a bare number is in nanoseconds per metre. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct PropagationDelayValue : IDimValue, IEquatable<PropagationDelayValue>, IComparable<PropagationDelayValue>
    {
        /// <summary>
        /// Zero in nanoseconds per metre.
        /// </summary>
        public static readonly PropagationDelayValue Zero = new PropagationDelayValue(0);

        /// <summary>
        /// A bare number is in nanoseconds per metre: 5.5 is 5.5 ns/m.
        /// </summary>
        public PropagationDelayValue(double value)
            : this(value, PropagationDelayUnit.NanosecondsPerMeter)
        {
        }

        /// <summary>
        /// Stored as given, so any PropagationDelayUnit may be held.
        /// </summary>
        public PropagationDelayValue(double value, PropagationDelayUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public PropagationDelayUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays PropagationDelayValue and only the unit changes.
        /// </summary>
        public PropagationDelayValue ConvertTo(PropagationDelayUnit unit) => new PropagationDelayValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static PropagationDelayValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static PropagationDelayValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// PropagationDelayUnit.NanosecondsPerMeter is the default for a bare number.
        /// </summary>
        public static PropagationDelayValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, PropagationDelayUnit.NanosecondsPerMeter));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out PropagationDelayValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out PropagationDelayValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, PropagationDelayUnit.NanosecondsPerMeter, out var dimValue, out _);
            // On failure value is default, 0 in the zero PropagationDelayUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(PropagationDelayValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(PropagationDelayValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(PropagationDelayValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator PropagationDelayValue(DimValue value)
        {
            // Only propagation-delay ids pass the round trip through PropagationDelayUnit.
            if (value.DimUnitId != (PropagationDelayUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a PropagationDelayValue.");
            }

            return new PropagationDelayValue(value.Value, (PropagationDelayUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(PropagationDelayValue a, PropagationDelayValue b) => a.Equals(b);

        public static bool operator !=(PropagationDelayValue a, PropagationDelayValue b) => !a.Equals(b);

        public static bool operator <(PropagationDelayValue a, PropagationDelayValue b) => a.CompareTo(b) < 0;

        public static bool operator >(PropagationDelayValue a, PropagationDelayValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(PropagationDelayValue a, PropagationDelayValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(PropagationDelayValue a, PropagationDelayValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 5 ns/m + 0.5 ns/m gives 5.5 ns/m, in a's unit.
        /// </summary>
        public static PropagationDelayValue operator +(PropagationDelayValue a, PropagationDelayValue b) => new PropagationDelayValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static PropagationDelayValue operator -(PropagationDelayValue a, PropagationDelayValue b) => new PropagationDelayValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static PropagationDelayValue operator -(PropagationDelayValue a) => new PropagationDelayValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 5.5 ns/m * 2 is 11 ns/m.
        /// </summary>
        public static PropagationDelayValue operator *(PropagationDelayValue a, double factor) => new PropagationDelayValue(a.Value * factor, a.Unit);

        public static PropagationDelayValue operator *(double factor, PropagationDelayValue a) => new PropagationDelayValue(a.Value * factor, a.Unit);

        public static PropagationDelayValue operator /(PropagationDelayValue a, double divisor) => new PropagationDelayValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 11 ns/m / 5.5 ns/m = 2.
        /// </summary>
        public static double operator /(PropagationDelayValue a, PropagationDelayValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static PropagationDelayValue From(DimValue value) => new PropagationDelayValue(value.Value, (PropagationDelayUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// An inductance per length; a bare number is in nanohenries per metre. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricInductancePerUnitLengthValue : IDimValue, IEquatable<ElectricInductancePerUnitLengthValue>, IComparable<ElectricInductancePerUnitLengthValue>
    {
        /// <summary>
        /// Zero in ElectricInductancePerUnitLengthUnit.Nanohenry.
        /// </summary>
        public static readonly ElectricInductancePerUnitLengthValue Zero = new ElectricInductancePerUnitLengthValue(0);

        /// <summary>
        /// A bare number is taken in ElectricInductancePerUnitLengthUnit.Nanohenry, nanohenries per
        /// metre by the type's summary: 400 is 400 nH/m.
        /// </summary>
        public ElectricInductancePerUnitLengthValue(double value)
            : this(value, ElectricInductancePerUnitLengthUnit.Nanohenry)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricInductancePerUnitLengthUnit may be held.
        /// </summary>
        public ElectricInductancePerUnitLengthValue(double value, ElectricInductancePerUnitLengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricInductancePerUnitLengthUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays the same and only the unit changes.
        /// </summary>
        public ElectricInductancePerUnitLengthValue ConvertTo(ElectricInductancePerUnitLengthUnit unit) => new ElectricInductancePerUnitLengthValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricInductancePerUnitLengthValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricInductancePerUnitLengthValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricInductancePerUnitLengthUnit.Nanohenry is the default for a bare number.
        /// </summary>
        public static ElectricInductancePerUnitLengthValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricInductancePerUnitLengthUnit.Nanohenry));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricInductancePerUnitLengthValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricInductancePerUnitLengthValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricInductancePerUnitLengthUnit.Nanohenry, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricInductancePerUnitLengthUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricInductancePerUnitLengthValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricInductancePerUnitLengthValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricInductancePerUnitLengthValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricInductancePerUnitLengthValue(DimValue value)
        {
            // Only ids of this dimension pass the round trip through
            // ElectricInductancePerUnitLengthUnit.
            if (value.DimUnitId != (ElectricInductancePerUnitLengthUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricInductancePerUnitLengthValue.");
            }

            return new ElectricInductancePerUnitLengthValue(value.Value, (ElectricInductancePerUnitLengthUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.Equals(b);

        public static bool operator !=(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => !a.Equals(b);

        public static bool operator <(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 400 + 100 in nanohenries per metre gives 500, in a's unit.
        /// </summary>
        public static ElectricInductancePerUnitLengthValue operator +(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => new ElectricInductancePerUnitLengthValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricInductancePerUnitLengthValue operator -(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => new ElectricInductancePerUnitLengthValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricInductancePerUnitLengthValue operator -(ElectricInductancePerUnitLengthValue a) => new ElectricInductancePerUnitLengthValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 250 * 2 is 500.
        /// </summary>
        public static ElectricInductancePerUnitLengthValue operator *(ElectricInductancePerUnitLengthValue a, double factor) => new ElectricInductancePerUnitLengthValue(a.Value * factor, a.Unit);

        public static ElectricInductancePerUnitLengthValue operator *(double factor, ElectricInductancePerUnitLengthValue a) => new ElectricInductancePerUnitLengthValue(a.Value * factor, a.Unit);

        public static ElectricInductancePerUnitLengthValue operator /(ElectricInductancePerUnitLengthValue a, double divisor) => new ElectricInductancePerUnitLengthValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 500 / 250 = 2 once both are in a's unit.
        /// </summary>
        public static double operator /(ElectricInductancePerUnitLengthValue a, ElectricInductancePerUnitLengthValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricInductancePerUnitLengthValue From(DimValue value) => new ElectricInductancePerUnitLengthValue(value.Value, (ElectricInductancePerUnitLengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>
    /// A capacitance per length; a bare number is in picofarads per metre. Values in different units of the dimension are equal when they are the same
    /// quantity; sums and differences are in the left value's unit.
    /// </summary>
    public readonly struct ElectricCapacitancePerUnitLengthValue : IDimValue, IEquatable<ElectricCapacitancePerUnitLengthValue>, IComparable<ElectricCapacitancePerUnitLengthValue>
    {
        /// <summary>
        /// Zero in ElectricCapacitancePerUnitLengthUnit.Picofarad.
        /// </summary>
        public static readonly ElectricCapacitancePerUnitLengthValue Zero = new ElectricCapacitancePerUnitLengthValue(0);

        /// <summary>
        /// A bare number is taken in ElectricCapacitancePerUnitLengthUnit.Picofarad, picofarads per
        /// metre by the type's summary: 100 is 100 pF/m.
        /// </summary>
        public ElectricCapacitancePerUnitLengthValue(double value)
            : this(value, ElectricCapacitancePerUnitLengthUnit.Picofarad)
        {
        }

        /// <summary>
        /// Stored as given, so any ElectricCapacitancePerUnitLengthUnit may be held.
        /// </summary>
        public ElectricCapacitancePerUnitLengthValue(double value, ElectricCapacitancePerUnitLengthUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public double Value { get; }

        public ElectricCapacitancePerUnitLengthUnit Unit { get; }

        public DimUnitId DimUnitId => this.Unit;

        public IDimUnit DimUnit => DimUnitRepository.Get(this.DimUnitId);

        /// <summary>
        /// The type stays the same and only the unit changes.
        /// </summary>
        public ElectricCapacitancePerUnitLengthValue ConvertTo(ElectricCapacitancePerUnitLengthUnit unit) => new ElectricCapacitancePerUnitLengthValue(DimUnitRepository.Convert(this.Value, this.Unit, unit), unit);

        public DimValue ConvertTo(DimUnitId unit) => ((DimValue)this).ConvertTo(unit);

        /// <summary>Reads invariant text; a malformed text or a unit of another dimension throws FormatException.</summary>
        public static ElectricCapacitancePerUnitLengthValue Parse(string text) => Parse(text, CultureInfo.InvariantCulture, null);

        public static ElectricCapacitancePerUnitLengthValue Parse(string text, IFormatProvider provider) => Parse(text, provider, null);

        /// <summary>
        /// ElectricCapacitancePerUnitLengthUnit.Picofarad is the default for a bare number.
        /// </summary>
        public static ElectricCapacitancePerUnitLengthValue Parse(string text, IFormatProvider provider, IDimPreferences preferences) =>
            From(DimText.Parse(text, provider, preferences, null, ElectricCapacitancePerUnitLengthUnit.Picofarad));

        /// <summary>Reads invariant text; false for empty or malformed text or a unit of another dimension.</summary>
        public static bool TryParse(string text, out ElectricCapacitancePerUnitLengthValue value) => TryParse(text, CultureInfo.InvariantCulture, null, out value);

        public static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, out ElectricCapacitancePerUnitLengthValue value)
        {
            // Reads the same way as Parse but does not throw.
            var parsed = DimText.TryParse(text, provider, preferences, null, ElectricCapacitancePerUnitLengthUnit.Picofarad, out var dimValue, out _);
            // On failure value is default, 0 in the zero ElectricCapacitancePerUnitLengthUnit.
            value = parsed ? From(dimValue) : default;
            return parsed;
        }

        public override string ToString() => ((DimValue)this).ToString();

        public string ToString(IFormatProvider provider) => ((DimValue)this).ToString(provider);

        public string ToString(IFormatProvider provider, IDimPreferences preferences) => ((DimValue)this).ToString(provider, preferences);

        public string ToString(IFormatProvider provider, IDimPreferences preferences, bool insertSpace) =>
            ((DimValue)this).ToString(provider, preferences, insertSpace);

        public string ToString(string format, bool insertSpace) => ((DimValue)this).ToString(format, insertSpace);

        public string ToString(string format, IFormatProvider provider) => ((DimValue)this).ToString(format, provider);

        public string ToInvariantAsIsString() => ((DimValue)this).ToInvariantAsIsString();

        public bool Equals(ElectricCapacitancePerUnitLengthValue other) => ((DimValue)this).Equals(other);

        /// <summary>
        /// Any IDimValue is accepted and compared as a quantity.
        /// </summary>
        public override bool Equals(object obj) => obj is IDimValue other && ((DimValue)this).Equals(new DimValue(other));

        public override int GetHashCode() => ((DimValue)this).GetHashCode();

        public int CompareTo(ElectricCapacitancePerUnitLengthValue other) => ((DimValue)this).CompareTo(other);

        public int CompareTo(object obj) => ((DimValue)this).CompareTo(obj);

        public static implicit operator DimValue(ElectricCapacitancePerUnitLengthValue value) => new DimValue(value.Value, value.DimUnitId);

        /// <summary>A value of another dimension throws InvalidCastException.</summary>
        public static explicit operator ElectricCapacitancePerUnitLengthValue(DimValue value)
        {
            // Only ids of this dimension pass the round trip through
            // ElectricCapacitancePerUnitLengthUnit.
            if (value.DimUnitId != (ElectricCapacitancePerUnitLengthUnit)value.DimUnitId.UnitId)
            {
                throw new InvalidCastException($"A {value.DimUnitId.Dimension} value is not a ElectricCapacitancePerUnitLengthValue.");
            }

            return new ElectricCapacitancePerUnitLengthValue(value.Value, (ElectricCapacitancePerUnitLengthUnit)value.DimUnitId.UnitId);
        }

        public static bool operator ==(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.Equals(b);

        public static bool operator !=(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => !a.Equals(b);

        public static bool operator <(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.CompareTo(b) < 0;

        public static bool operator >(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.CompareTo(b) > 0;

        public static bool operator <=(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.CompareTo(b) <= 0;

        public static bool operator >=(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// 100 + 50 in picofarads per metre gives 150, in a's unit.
        /// </summary>
        public static ElectricCapacitancePerUnitLengthValue operator +(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => new ElectricCapacitancePerUnitLengthValue(a.Value + b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCapacitancePerUnitLengthValue operator -(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => new ElectricCapacitancePerUnitLengthValue(a.Value - b.ConvertTo(a.Unit).Value, a.Unit);

        public static ElectricCapacitancePerUnitLengthValue operator -(ElectricCapacitancePerUnitLengthValue a) => new ElectricCapacitancePerUnitLengthValue(-a.Value, a.Unit);

        /// <summary>
        /// Scaling keeps the unit: 100 * 1.5 is 150.
        /// </summary>
        public static ElectricCapacitancePerUnitLengthValue operator *(ElectricCapacitancePerUnitLengthValue a, double factor) => new ElectricCapacitancePerUnitLengthValue(a.Value * factor, a.Unit);

        public static ElectricCapacitancePerUnitLengthValue operator *(double factor, ElectricCapacitancePerUnitLengthValue a) => new ElectricCapacitancePerUnitLengthValue(a.Value * factor, a.Unit);

        public static ElectricCapacitancePerUnitLengthValue operator /(ElectricCapacitancePerUnitLengthValue a, double divisor) => new ElectricCapacitancePerUnitLengthValue(a.Value / divisor, a.Unit);

        /// <summary>
        /// 150 / 50 = 3 once both are in a's unit.
        /// </summary>
        public static double operator /(ElectricCapacitancePerUnitLengthValue a, ElectricCapacitancePerUnitLengthValue b) => a.Value / b.ConvertTo(a.Unit).Value;

        /// <summary>
        /// An unchecked cast, fed only DimText results.
        /// </summary>
        private static ElectricCapacitancePerUnitLengthValue From(DimValue value) => new ElectricCapacitancePerUnitLengthValue(value.Value, (ElectricCapacitancePerUnitLengthUnit)value.DimUnitId.UnitId);
    }

    /// <summary>What each typed value measures and the unit of its bare numbers.</summary>
    internal static class TypedValues
    {
        /// <summary>
        /// Pairs a value type with the unit its bare numbers use. It stays private and is handed
        /// out only as IDimDescriptor through the dictionaries below.
        /// </summary>
        private sealed class Descriptor : IDimDescriptor
        {
            /// <summary>
            /// Runs once per entry while All is initialized, so the unit lookup happens at type
            /// initialization, not on each use.
            /// </summary>
            public Descriptor(Type valueType, DimUnitId defaultUnit)
            {
                this.ValueType = valueType;
                // An indexer lookup in DimUnitRepository.Units; the DimUnitId comes from the
                // implicit conversion of each entry's unit enum value.
                this.DefaultUnit = DimUnitRepository.Units[defaultUnit];
            }

            public Type ValueType { get; }

            /// <summary>
            /// Derived from the default unit, so a type's dimension cannot disagree with the unit
            /// its bare numbers use.
            /// </summary>
            public Dimension Dimension => this.DefaultUnit.Dimension;

            public IDimUnit DefaultUnit { get; }
        }

        /// <summary>
        /// One entry per typed value, each with the default unit its one-argument constructor and
        /// Parse use, so a change there must be made here too. Order does not matter to the
        /// dictionaries, but a type listed twice makes ToDictionary throw ArgumentException,
        /// surfacing as a TypeInitializationException on first use of TypedValues.
        /// </summary>
        private static readonly Descriptor[] All =
        {
            new Descriptor(typeof(LengthValue), LengthUnit.Mil),
            new Descriptor(typeof(LengthMillimetreValue), LengthUnit.Millimeter),
            new Descriptor(typeof(LengthMicrometreValue), LengthUnit.Micrometre),
            new Descriptor(typeof(LengthInchValue), LengthUnit.Inch),
            new Descriptor(typeof(MassValue), MassUnit.Kilogram),
            new Descriptor(typeof(MassOunceValue), MassUnit.Ounce),
            new Descriptor(typeof(TimeValue), TimeUnit.Second),
            new Descriptor(typeof(TimeNanosecondValue), TimeUnit.Nanosecond),
            new Descriptor(typeof(TimePicosecondValue), TimeUnit.Picosecond),
            new Descriptor(typeof(ElectricVoltageValue), ElectricVoltageUnit.Volt),
            new Descriptor(typeof(ElectricVoltageMillivoltValue), ElectricVoltageUnit.MilliVolts),
            new Descriptor(typeof(ElectricCurrentValue), ElectricCurrentUnit.Ampere),
            new Descriptor(typeof(ElectricResistanceValue), ElectricResistanceUnit.Ohm),
            new Descriptor(typeof(ElectricCapacitanceValue), ElectricCapacitanceUnit.Farad),
            new Descriptor(typeof(ElectricInductanceValue), ElectricInductanceUnit.Henry),
            new Descriptor(typeof(ElectricConductanceValue), ElectricConductanceUnit.Siemens),
            new Descriptor(typeof(ElectricChargeValue), ElectricChargeUnit.Coulombs),
            new Descriptor(typeof(PowerValue), PowerUnit.Watts),
            new Descriptor(typeof(FrequencyValue), FrequencyUnit.Hertz),
            new Descriptor(typeof(TemperatureValue), TemperatureUnit.Celsius),
            new Descriptor(typeof(RelativePercentValue), RelativeUnit.Percent),
            new Descriptor(typeof(RelativeValue), RelativeUnit.Ratio),
            new Descriptor(typeof(DimensionlessValue), DimensionlessUnit.Unity),
            new Descriptor(typeof(AngleDegreeValue), AngleUnit.Degree),
            new Descriptor(typeof(DecibelValue), DecibelUnit.DecibelRatio),
            new Descriptor(typeof(PropagationDelayValue), PropagationDelayUnit.NanosecondsPerMeter),
            new Descriptor(typeof(ElectricInductancePerUnitLengthValue), ElectricInductancePerUnitLengthUnit.Nanohenry),
            new Descriptor(typeof(ElectricCapacitancePerUnitLengthValue), ElectricCapacitancePerUnitLengthUnit.Picofarad),
        };

        /// <summary>
        /// Static field initializers run in textual order, so All must stay above this field.
        /// Placed below, it would still be null here and ToDictionary would throw.
        /// </summary>
        internal static readonly IReadOnlyDictionary<Type, IDimDescriptor> Descriptors =
            All.ToDictionary(d => d.ValueType, d => (IDimDescriptor)d);

        /// <summary>
        /// Built from the same entries and keyed the same way, holding only the default unit for
        /// callers that need nothing else.
        /// </summary>
        internal static readonly IReadOnlyDictionary<Type, IDimUnit> DefaultUnits =
            All.ToDictionary(d => d.ValueType, d => d.DefaultUnit);
    }
}
