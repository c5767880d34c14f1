/*
 * Turns a parameter type into display text via the Consts.cParameterTypeStrings table; the context
 * is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchParameterTypeConverter : IValueConverter<TParameterType>
    {
        string IValueConverter<TParameterType>.ToString(TParameterType value, IComparisonContext context)
        {
            return Consts.cParameterTypeStrings[value];
        }
    }
}
