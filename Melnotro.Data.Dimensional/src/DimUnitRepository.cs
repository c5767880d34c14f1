/*
 * Holds the program's fixed table of units and converts values between them. The static
 * constructor registers each unit once, with its exact decimal scale to its dimension's base unit.
 * For Celsius and Fahrenheit it also records an offset. It then builds the lookups by id and by
 * dimension from that one list. GetDefaultUnit picks the unit a bare number is read in, from the
 * preferences, a unit system or the base unit. Convert looks up both units and refuses a change of
 * dimension. It computes in decimal when the value fits and otherwise uses the units' own double
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Melnotro.Data.Dimensional
{
    /// <summary>What a typed value (LengthValue, TimeNanosecondValue ...) measures.</summary>
    public interface IDimDescriptor
    {
        Type ValueType { get; }

        Dimension Dimension { get; }

        /// <summary>The unit a bare number given to this type is in.</summary>
        IDimUnit DefaultUnit { get; }
    }

    /// <summary>
    /// Every unit the program knows, with its exact scale to its dimension's base unit
    /// (1 mil = 0.0254 mm, 1 inch = 1000 mil, 1 oz = 28.349523125 g, 0 °C = 273.15 K ...).
    /// </summary>
    public static class DimUnitRepository
    {
        /// <summary>
        /// Filled only by the Add calls below. Their order breaks ties in the per-dimension sort,
        /// so Kelvin, added before Celsius with the same scale, stays ahead of it.
        /// </summary>
        private static readonly List<DimUnit> AllUnits = new List<DimUnit>();

        /// <summary>
        /// Every Add must run before the two lookups at the end are built, because both are
        /// snapshots of AllUnits taken once.
        /// </summary>
        static DimUnitRepository()
        {
            // Length, base metre.
            Add(LengthUnit.Meter, "Meters", "m", 1m, UnitSystem.Metric, 50);
            Add(LengthUnit.Centimeter, "Centimeters", "cm", 0.01m, UnitSystem.Metric, 40);
            Add(LengthUnit.Millimeter, "Millimeters", "mm", 0.001m, UnitSystem.Metric, 30);
            Add(LengthUnit.Micrometre, "Micrometers", "um", 0.000001m, UnitSystem.Metric, 20, display: "µm", "μm");
            Add(LengthUnit.Nanometer, "Nanometers", "nm", 0.000000001m, UnitSystem.Metric, 10);
            Add(LengthUnit.Inch, "Inches", "in", 0.0254m, UnitSystem.Imperial, 40, null, "inch", "inches", "\"");
            Add(LengthUnit.Mil, "Mils", "mil", 0.0000254m, UnitSystem.Imperial, 30, null, "mils", "thou");

            // Mass, base kilogram.
            Add(MassUnit.Kilogram, "Kilograms", "kg", 1m, UnitSystem.Metric, 50);
            Add(MassUnit.Gram, "Grams", "g", 0.001m, UnitSystem.Metric, 40);
            Add(MassUnit.Milligram, "Milligrams", "mg", 0.000001m, UnitSystem.Metric, 30);
            // Here the display designator is passed by position, so only the last string goes to
            // otherPatterns.
            Add(MassUnit.Microgram, "Micrograms", "ug", 0.000000001m, UnitSystem.Metric, 20, "µg", "μg");
            Add(MassUnit.Nanogram, "Nanograms", "ng", 0.000000000001m, UnitSystem.Metric, 10);
            Add(MassUnit.Pound, "Pounds", "lb", 0.45359237m, UnitSystem.Imperial, 40, null, "lbs");
            Add(MassUnit.Ounce, "Ounces", "oz", 0.028349523125m, UnitSystem.Imperial, 30);

            Add(TimeUnit.Second, "Seconds", "s", 1m, UnitSystem.Metric, 50, null, "sec");
            Add(TimeUnit.Nanosecond, "Nanoseconds", "ns", 0.000000001m, UnitSystem.Metric, 20);
            Add(TimeUnit.Picosecond, "Picoseconds", "ps", 0.000000000001m, UnitSystem.Metric, 10);

            Add(ElectricVoltageUnit.Volt, "Volts", "V", 1m, UnitSystem.Metric, 50);
            Add(ElectricVoltageUnit.MilliVolts, "Millivolts", "mV", 0.001m, UnitSystem.Metric, 40);
            Add(ElectricCurrentUnit.Ampere, "Amperes", "A", 1m, UnitSystem.Metric, 50);
            Add(ElectricResistanceUnit.Ohm, "Ohms", "Ohm", 1m, UnitSystem.Metric, 50, "Ω", "ohm", "Ohms", "ohms", "Ω");
            Add(ElectricResistanceUnit.Nanoohm, "Nanoohms", "nOhm", 0.000000001m, UnitSystem.Metric, 10, "nΩ", "nΩ");
            Add(ElectricResistanceUnit.NanoohmMeter, "Nanoohm meters", "nOhm*m", 0.000000001m, UnitSystem.Metric, 10, "nΩ·m", "nOhm·m");
            Add(ElectricConductanceUnit.Siemens, "Siemens", "S", 1m, UnitSystem.Metric, 50);
            Add(ElectricCapacitanceUnit.Farad, "Farads", "F", 1m, UnitSystem.Metric, 50);
            Add(ElectricChargeUnit.Coulombs, "Coulombs", "C", 1m, UnitSystem.Metric, 50);
            Add(ElectricInductanceUnit.Henry, "Henries", "H", 1m, UnitSystem.Metric, 50);
            Add(PowerUnit.Watts, "Watts", "W", 1m, UnitSystem.Metric, 50);
            Add(FrequencyUnit.Hertz, "Hertz", "Hz", 1m, UnitSystem.Metric, 50);

            // Temperature, base kelvin; Fahrenheit is 5/9 K a degree with 32 °F at 0 °C.
            Add(TemperatureUnit.DimUnitKelvin, "Kelvins", "K", 1m, UnitSystem.Metric, 50);
            Add(TemperatureUnit.NanoKelvin, "Nanokelvins", "nK", 0.000000001m, UnitSystem.Metric, 10);
            Add(TemperatureUnit.Celsius, "Degrees Celsius", "°C", 1m, UnitSystem.Metric, 40, null, "C", "degC", "℃");
            // Scale and offset together map 32 °F to 32 × 5/9 + 255.3722… = 273.15 K and 212 °F to
            // 373.15 K.
            Add(TemperatureUnit.Fahrenheit, "Degrees Fahrenheit", "°F", 5m / 9m, UnitSystem.Imperial, 40, null, "F", "degF", "℉");

            Add(DecibelUnit.DecibelRatio, "Decibels", "dB", 1m, UnitSystem.Metric, 50);
            // Uses the second Add overload. The unit gets no display designator and no other
            // patterns, and it is flagged not to be auto-selected.
            Add(RelativeUnit.Ratio, "Ratio", "", 1m, UnitSystem.Metric, 50, doNotAutoselect: true);
            Add(RelativeUnit.Percent, "Percents", "%", 0.01m, UnitSystem.Metric, 40);
            Add(SquareUnit.SquareMillimeters, "Square millimeters", "mm2", 0.000001m, UnitSystem.Metric, 30, "mm²", "mm^2");
            Add(MemoryCapacityUnit.Byte, "Bytes", "B", 1m, UnitSystem.Metric, 50, null, "byte", "bytes");
            Add(LuminousIntensityUnit.Candela, "Candelas", "cd", 1m, UnitSystem.Metric, 50);
            Add(LuminousFluxUnit.Lumen, "Lumens", "lm", 1m, UnitSystem.Metric, 50);
            Add(MagneticInductionUnit.Tesla, "Teslas", "T", 1m, UnitSystem.Metric, 50);
            Add(MagneticInductionUnit.Gauss, "Gauss", "G", 0.0001m, UnitSystem.Metric, 40, null, "Gs");
            Add(PressureUnit.Pascals, "Pascals", "Pa", 1m, UnitSystem.Metric, 50);
            Add(PressureUnit.Hectopascal, "Hectopascals", "hPa", 100m, UnitSystem.Metric, 40);
            Add(PressureUnit.Kilopascal, "Kilopascals", "kPa", 1000m, UnitSystem.Metric, 40);
            // 1 atm = 101325 Pa. This scale puts it first in the pressure list, ahead of kPa,
            // although it is flagged not to be auto-selected.
            Add(PressureUnit.Atmosphere, "Atmospheres", "atm", 101325m, UnitSystem.Metric, 30, doNotAutoselect: true);
            Add(EnergyUnit.Joules, "Joules", "J", 1m, UnitSystem.Metric, 50);
            Add(RotationalSpeedUnit.RevolutionsPerSecond, "Revolutions per second", "rps", 1m, UnitSystem.Metric, 50, null, "r/s");
            // 1/60 is a repeating decimal rounded to 28 places, so 60 rpm converts to 1 rps only
            // to that precision.
            Add(RotationalSpeedUnit.RevolutionsPerMinute, "Revolutions per minute", "rpm", 1m / 60m, UnitSystem.Metric, 40, null, "r/min");
            Add(TemperatureCoefficientUnit.PartsPerMillion, "Parts per million per kelvin", "ppm/K", 0.000001m, UnitSystem.Metric, 50, null, "ppm", "ppm/°C", "um/m/K", "µm/m/K");
            Add(DimensionlessUnit.Unity, "Unity", "", 1m, UnitSystem.Metric, 50);
            Add(AngleUnit.Degree, "Degrees", "°", 1m, UnitSystem.Metric, 50, null, "deg");
            Add(PropagationDelayUnit.NanosecondsPerMeter, "Nanoseconds per meter", "ns/m", 0.000000001m, UnitSystem.Metric, 50);
            Add(ElectricInductancePerUnitLengthUnit.Nanohenry, "Nanohenries per meter", "nH/m", 0.000000001m, UnitSystem.Metric, 50);
            Add(ElectricCapacitancePerUnitLengthUnit.Picofarad, "Picofarads per meter", "pF/m", 0.000000000001m, UnitSystem.Metric, 50);

            // ToDictionary throws on a repeated id, which would make the type initializer fail and
            // every later use of the class throw.
            Units = AllUnits.ToDictionary(u => u.Id, u => (IDimUnit)u);
            // The lists are sorted by scale, not by the ordering argument. For length the order is
            // m, in, cm, mm, mil, µm, nm.
            UnitsByDimension = AllUnits.GroupBy(u => u.Dimension)
                .ToDictionary(g => g.Key, g => (IReadOnlyList<IDimUnit>)g.OrderByDescending(u => u.Scale).Cast<IDimUnit>().ToList());
        }

        public static IReadOnlyDictionary<DimUnitId, IDimUnit> Units { get; }

        /// <summary>The units of each dimension, largest first.</summary>
        public static IReadOnlyDictionary<Dimension, IReadOnlyList<IDimUnit>> UnitsByDimension { get; }

        /// <summary>Each typed value (LengthValue ...) with what it measures.</summary>
        public static IReadOnlyDictionary<Type, IDimDescriptor> DescriptorsByType => TypedValues.Descriptors;

        /// <summary>Each typed value with the unit a bare number given to it is in.</summary>
        public static IReadOnlyDictionary<Type, IDimUnit> UnitsByType => TypedValues.DefaultUnits;

        public static IReadOnlyList<IDimUnit> GetUnitsForDimension(Dimension dimension)
        {
            // An unregistered dimension yields an empty array rather than null, so callers can
            // enumerate the result without a check.
            return UnitsByDimension.TryGetValue(dimension, out var units) ? units : new IDimUnit[0];
        }

        /// <summary>
        /// The unit a bare number of the dimension is in: the preferences' unit for the dimension
        /// when they name one, else the base unit of the given system, else the base unit.
        /// </summary>
        public static IDimUnit GetDefaultUnit(Dimension dimension, IDimPreferences preferences, UnitSystem? system)
        {
            var unitPreferences = preferences?.UnitPreferences?.GetByKey(dimension);
            // A preferred id is used only when it is registered. An unknown id falls through to
            // the system rules.
            if (unitPreferences?.DimUnitId is DimUnitId id && Units.TryGetValue(id, out var preferred))
            {
                return preferred;
            }

            // An explicit system argument wins over the per-dimension preference's system, which
            // wins over the global one.
            var wanted = system ?? unitPreferences?.System ?? preferences?.System;
            // Imperial length is the one special case. A bare number is read in mil rather than in
            // the larger inch.
            if (wanted == UnitSystem.Imperial && dimension == Dimension.Length)
            {
                return Units[LengthUnit.Mil];
            }

            if (wanted.HasValue)
            {
                // The list keeps the largest-first order. For Imperial mass no unit has scale 1,
                // so the result is the pound.
                var inSystem = GetUnitsForDimension(dimension).Where(u => u.System == wanted.Value).ToList();
                var one = inSystem.FirstOrDefault(u => u.Scale == 1m && u.Offset == 0m);
                // When the system has no unit of this dimension, as with Imperial time, the base
                // unit is used instead.
                if (one != null || inSystem.Count > 0)
                {
                    return one ?? inSystem[0];
                }
            }

            // This can be null when the dimension has no registered units.
            return GetBaseUnit(dimension);
        }

        internal static IDimUnit GetBaseUnit(Dimension dimension)
        {
            var units = GetUnitsForDimension(dimension);
            // For temperature this is Kelvin, because Celsius has an offset. With no scale-1 unit
            // the largest unit is returned, and with no units at all null is returned.
            return units.FirstOrDefault(u => u.Scale == 1m && u.Offset == 0m) ?? units.FirstOrDefault();
        }

        internal static DimUnit Get(DimUnitId id)
        {
            // Every registered unit is a DimUnit, so only an id missing from the table reaches the
            // throw.
            if (Units.TryGetValue(id, out var unit) && unit is DimUnit dimUnit)
            {
                return dimUnit;
            }

            throw new ArgumentException("Unknown unit: " + id, nameof(id));
        }

        /// <summary>
        /// Converts between two units of one dimension. The scales are exact decimals, so the
        /// factor is computed in decimal: 1 mm gives 39.37007874015748 mil and 10 mil 0.254 mm.
        /// </summary>
        public static double Convert(double value, DimUnitId from, DimUnitId to)
        {
            // Equal ids return the value untouched without any lookup, so even NaN or an
            // unregistered id passes here.
            if (from == to)
            {
                return value;
            }

            var source = Get(from);
            var target = Get(to);
            if (source.Dimension != target.Dimension)
            {
                throw new InvalidOperationException($"Cannot convert {source.Dimension} to {target.Dimension}.");
            }

            // The decimal cast throws on NaN, infinity and magnitudes beyond decimal's range, so
            // those values take the double path. Values below 1e-12 also take it, because their
            // product with scales such as 1e-12 could fall below decimal's 28 decimal places.
            if (!double.IsNaN(value) && !double.IsInfinity(value) && Math.Abs(value) < 1e15 && (value == 0 || Math.Abs(value) > 1e-12))
            {
                // Read back from text: the framework's decimal to double cast may miss the nearest
                // double by one step.
                var exact = ((decimal)value * source.Scale + source.Offset - target.Offset) / target.Scale;
                return double.Parse(exact.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // Reached for values outside the decimal range. These are converted in double through
            // the base unit and can carry rounding error.
            return target.FromBase(source.ToBase(value));
        }

        private static void Add(DimUnitId id, string name, string designator, decimal scale, UnitSystem system, int ordering,
            string display = null, params string[] otherPatterns)
        {
            // The offset comes from OffsetOf, so callers never pass it. Units added here are never
            // flagged against auto-selection.
            AllUnits.Add(new DimUnit(id, name, designator, display, scale, OffsetOf(id), system, ordering, false, otherPatterns));
        }

        private static void Add(DimUnitId id, string name, string designator, decimal scale, UnitSystem system, int ordering,
            bool doNotAutoselect)
        {
            AllUnits.Add(new DimUnit(id, name, designator, null, scale, OffsetOf(id), system, ordering, doNotAutoselect));
        }

        private static decimal OffsetOf(DimUnitId id)
        {
            // Celsius is scaled by 1 and then offset, so 0 °C gives 0 + 273.15 = 273.15 K.
            if (id == TemperatureUnit.Celsius)
            {
                return 273.15m;
            }

            if (id == TemperatureUnit.Fahrenheit)
            {
                // This is 273.15 − 17.777… = 255.3722…, the kelvin value of 0 °F.
                return 273.15m - 32m * 5m / 9m;
            }

            return 0m;
        }
    }
}
