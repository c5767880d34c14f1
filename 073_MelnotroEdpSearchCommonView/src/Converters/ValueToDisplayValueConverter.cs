using System.Globalization;
using Melnotro.Data.Dimensional;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// A filter value as shown: with its unit, in the unit of its size (1500 Ω as 1.5 kΩ) unless
    /// unit conversion is prevented, when it stays in its own unit.
    /// </summary>
    public static class ValueToDisplayValueConverter
    {
        public static string Convert(DimValue value, bool preventUnitConversion) =>
            (preventUnitConversion ? value : value.AutoSelectUnit(value.DimUnit.System)).ToString(CultureInfo.CurrentCulture);

        public static string Convert(double? value, IDimUnit unit, bool preventUnitConversion) =>
            value.HasValue && unit != null ? Convert(new DimValue(value.Value, unit.Id), preventUnitConversion) : string.Empty;
    }
}
