/*
 * Turns a measurement unit into display text via the Consts.cUnits table, ignoring the context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchUnitConverter : IValueConverter<TUnit>
    {
        string IValueConverter<TUnit>.ToString(TUnit value, IComparisonContext context)
        {
            return Consts.cUnits[value];
        }
    }
}
