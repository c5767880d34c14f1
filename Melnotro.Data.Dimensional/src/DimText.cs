using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// Reads and writes the text form of a measured value: a number in the given culture, then
    /// optionally a unit designator, with or without a space between ("10mil", "0.5 mm", "2 kV",
    /// "12.5 %"). A unit may carry an SI prefix on its dimension's base unit (k, m, µ, n, p ...).
    /// </summary>
    internal static class DimText
    {
        private static readonly Dictionary<string, decimal> Prefixes = new Dictionary<string, decimal>(StringComparer.Ordinal)
        {
            { "T", 1e12m }, { "G", 1e9m }, { "M", 1e6m }, { "k", 1e3m }, { "m", 1e-3m },
            { "u", 1e-6m }, { "µ", 1e-6m }, { "μ", 1e-6m }, { "n", 1e-9m }, { "p", 1e-12m }, { "f", 1e-15m },
        };

        private static readonly HashSet<Dimension> EngineeringDimensions = new HashSet<Dimension>
        {
            Dimension.Time, Dimension.ElectricVoltage, Dimension.ElectricCurrent, Dimension.ElectricResistance,
            Dimension.ElectricConductance, Dimension.ElectricCapacitance, Dimension.ElectricCharge, Dimension.ElectricInductance,
            Dimension.Power, Dimension.Frequency, Dimension.Energy,
        };

        private static readonly KeyValuePair<string, decimal>[] EngineeringSteps =
        {
            new KeyValuePair<string, decimal>("T", 1e12m), new KeyValuePair<string, decimal>("G", 1e9m),
            new KeyValuePair<string, decimal>("M", 1e6m), new KeyValuePair<string, decimal>("k", 1e3m),
            new KeyValuePair<string, decimal>(string.Empty, 1m), new KeyValuePair<string, decimal>("m", 1e-3m),
            new KeyValuePair<string, decimal>("µ", 1e-6m), new KeyValuePair<string, decimal>("n", 1e-9m),
            new KeyValuePair<string, decimal>("p", 1e-12m),
        };

        /// <summary>
        /// Reads text as a value. A bare number is in defaultUnit; without one, in the
        /// preferences' unit for the dimension, else the dimension's base unit. With dimension
        /// null the unit may be of any dimension, and a bare number is dimensionless. Fails, with
        /// the reason in error, on empty text, a malformed number, an unknown unit or a unit of
        /// another dimension.
        /// </summary>
        internal static bool TryParse(string text, IFormatProvider provider, IDimPreferences preferences, Dimension? dimension,
            DimUnitId? defaultUnit, out DimValue value, out string error)
        {
            value = default;
            if (string.IsNullOrWhiteSpace(text))
            {
                error = "The text is empty.";
                return false;
            }

            var format = NumberFormatInfo.GetInstance(provider ?? CultureInfo.CurrentCulture);
            var pattern = "^\\s*[+-]?(\\d[\\d" + Regex.Escape(format.NumberGroupSeparator) + "]*(" + Regex.Escape(format.NumberDecimalSeparator)
                + "\\d*)?|" + Regex.Escape(format.NumberDecimalSeparator) + "\\d+)([eE][+-]?\\d+)?";
            var match = Regex.Match(text, pattern);
            if (!match.Success
                || !double.TryParse(match.Value.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, format, out var number))
            {
                error = $"'{text}' does not start with a number.";
                return false;
            }

            if (dimension == null && defaultUnit.HasValue)
            {
                dimension = defaultUnit.Value.Dimension;
            }

            var unitText = text.Substring(match.Length).Trim();
            if (unitText.Length == 0)
            {
                var unit = defaultUnit
                           ?? (dimension.HasValue ? DimUnitRepository.GetDefaultUnit(dimension.Value, preferences, null)?.Id : null)
                           ?? DimensionlessUnit.Unity;
                value = new DimValue(number, unit);
                error = null;
                return true;
            }

            if (!TryFindUnit(unitText, dimension, out var found, out var prefix))
            {
                error = dimension.HasValue ? $"'{unitText}' is not a unit of {dimension.Value}." : $"'{unitText}' is not a unit.";
                return false;
            }

            if (prefix == 1m)
            {
                value = new DimValue(number, found.Id);
            }
            else
            {
                // A prefixed base unit ("kV", "mA") is held in the default unit of the dimension.
                var target = defaultUnit ?? found.Id;
                var inBase = (double)((decimal)number * prefix);
                value = new DimValue(DimUnitRepository.Convert(inBase, found.Id, target), target);
            }

            error = null;
            return true;
        }

        internal static DimValue Parse(string text, IFormatProvider provider, IDimPreferences preferences, Dimension? dimension, DimUnitId? defaultUnit)
        {
            if (!TryParse(text, provider, preferences, dimension, defaultUnit, out var value, out var error))
            {
                throw new FormatException(error);
            }

            return value;
        }

        private static bool TryFindUnit(string text, Dimension? dimension, out IDimUnit unit, out decimal prefix)
        {
            prefix = 1m;
            // A resistance value holds resistivity units too (ElectricResistanceUnit.NanoohmMeter).
            var candidates = dimension.HasValue
                ? DimUnitRepository.GetUnitsForDimension(dimension.Value).Concat(dimension == Dimension.ElectricResistance
                    ? DimUnitRepository.GetUnitsForDimension(Dimension.ElectricResistivity) : new IDimUnit[0])
                : (IEnumerable<IDimUnit>)DimUnitRepository.Units.Values;
            var list = candidates.ToList();

            unit = list.FirstOrDefault(u => u.DesPatterns.Any(p => p.Length > 0 && string.Equals(p, text, StringComparison.Ordinal)));
            if (unit != null)
            {
                return true;
            }

            foreach (var pair in Prefixes)
            {
                if (text.Length > pair.Key.Length && text.StartsWith(pair.Key, StringComparison.Ordinal))
                {
                    var rest = text.Substring(pair.Key.Length);
                    unit = list.FirstOrDefault(u => u.Scale == 1m && u.Offset == 0m
                                                    && u.DesPatterns.Any(p => p.Length > 0 && string.Equals(p, rest, StringComparison.Ordinal)));
                    if (unit != null)
                    {
                        prefix = pair.Value;
                        return true;
                    }
                }
            }

            unit = list.FirstOrDefault(u => u.DesPatterns.Any(p => p.Length > 0 && string.Equals(p, text, StringComparison.OrdinalIgnoreCase)));
            return unit != null;
        }

        /// <summary>
        /// Writes a value. Without preferences the unit is kept and every digit written, so the
        /// text reads back to the same number. With preferences the unit is the one they fix for
        /// the dimension, or the one that suits the size when they select it automatically, and
        /// the number is rounded when they ask for it.
        /// </summary>
        internal static string Format(double value, DimUnitId unitId, IFormatProvider provider, IDimPreferences preferences,
            bool insertSpace, bool withDesignator)
        {
            provider = provider ?? CultureInfo.CurrentCulture;
            var unit = DimUnitRepository.Get(unitId);
            var unitPreferences = preferences?.UnitPreferences?.GetByKey(unit.Dimension);
            string number;
            var prefix = string.Empty;
            if (preferences == null)
            {
                number = RoundTrip(value, provider);
            }
            else
            {
                // Automatic selection stays in the value's own system unless the dimension's
                // preferences name one.
                var system = unitPreferences?.System ?? unit.System;
                IDimUnit target = unit;
                var automatic = false;
                if (unitPreferences != null && !unitPreferences.AutoUnitSelection && unitPreferences.DimUnitId is DimUnitId fixedId
                    && fixedId.Dimension == unit.Dimension && DimUnitRepository.Units.TryGetValue(fixedId, out var fixedUnit))
                {
                    target = fixedUnit;
                }
                else if (unitPreferences?.AutoUnitSelection ?? preferences.AutoUnitSelection)
                {
                    target = SelectUnit(value, unit, system);
                    automatic = true;
                }

                value = DimUnitRepository.Convert(value, unitId, target.Id);
                unit = (DimUnit)target;
                if (automatic && preferences.Profile == DimProfile.Engineering && EngineeringDimensions.Contains(unit.Dimension)
                    && unit.Scale == 1m && unit.Offset == 0m && Math.Abs(value) < 1e25 && Math.Abs(value) > 1e-20)
                {
                    // Engineering notation: the SI prefix that leaves 1 to 999 before the unit, so
                    // 2000 V is written 2kV and 0.005 A 5mA.
                    foreach (var step in EngineeringSteps)
                    {
                        if (Math.Abs(value) >= (double)step.Value * (1 - 1e-12) || step.Key == "p")
                        {
                            value = (double)((decimal)value / step.Value);
                            prefix = step.Key;
                            break;
                        }
                    }
                }
                var threshold = unitPreferences?.ExponentialThreshold ?? 0;
                if (threshold > 0 && value != 0 && Math.Abs(value) >= Math.Pow(10, threshold))
                {
                    number = value.ToString("0.######E+0", provider);
                }
                else if (preferences.AutoPrecision)
                {
                    DimUnitAutoPrecision rule = null;
                    unitPreferences?.AutoPrecisions.TryGetValue(system, out rule);
                    rule = rule ?? new DimUnitAutoPrecision(DimUnitAutoPrecisionType.ComplementUntilPrettyValueFound,
                        unit.System == UnitSystem.Imperial ? 3 : 5);
                    number = rule.Format(value, unit.Id, provider);
                }
                else
                {
                    number = RoundTrip(value, provider);
                }
            }

            if (!withDesignator)
            {
                return number;
            }

            var designator = preferences == null ? unit.Designator : prefix + unit.GetDisplayDesignator(preferences.Profile);
            if (string.IsNullOrEmpty(designator))
            {
                return number;
            }

            return insertSpace ? number + " " + designator : number + designator;
        }

        /// <summary>
        /// The shortest of 15, 16 and 17 significant digits that reads back to the same number
        /// (the framework's "R" jumps from 15 straight to 17).
        /// </summary>
        private static string RoundTrip(double value, IFormatProvider provider)
        {
            for (var digits = 15; digits < 17; digits++)
            {
                var text = value.ToString("G" + digits, provider);
                if (double.TryParse(text, NumberStyles.Float, provider, out var back) && back.Equals(value))
                {
                    return text;
                }
            }

            return value.ToString("G17", provider);
        }

        /// <summary>
        /// The unit of the system in which the value has the fewest whole digits while still at
        /// least 1: 0.5 in is shown as 500 mil, 2500 mm as 2.5 m. A dimension with offset units
        /// (temperature) keeps the value's unit when it is of the system.
        /// </summary>
        internal static IDimUnit SelectUnit(double value, DimUnit unit, UnitSystem system)
        {
            var units = DimUnitRepository.GetUnitsForDimension(unit.Dimension);
            var candidates = units.Where(u => u.System == system && !u.DoNotAutoselect).ToList();
            if (candidates.Count == 0)
            {
                return unit;
            }

            if (units.Any(u => u.Offset != 0m))
            {
                return unit.System == system ? unit : candidates.First(u => u.Offset != 0m || candidates.All(c => c.Offset == 0m));
            }

            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return candidates.Contains(unit) ? unit : candidates.Last();
            }

            var inBase = Math.Abs(unit.ToBase(value));
            foreach (var candidate in candidates)
            {
                if (inBase / (double)candidate.Scale >= 1 - 1e-12)
                {
                    return candidate;
                }
            }

            return candidates.Last();
        }
    }
}
