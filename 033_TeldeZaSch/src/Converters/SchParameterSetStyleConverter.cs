/*
 * Maps a parameter set style to Large or Tiny and ignores the comparison context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchParameterSetStyleConverter : IValueConverter<TParameterSetStyle>
    {
        string IValueConverter<TParameterSetStyle>.ToString(TParameterSetStyle value, IComparisonContext context)
        {
            // Other values fall back to Enum.ToString: the member name, or the number if
            // undefined.
            return value switch
            {
                TParameterSetStyle.eParameterSetLarge => "Large",
                TParameterSetStyle.eParameterSetTiny => "Tiny",
                _ => value.ToString()
            };
        }
    }
}
