/*
 * Maps a port's I/O direction to Unspecified, Output, Input or Bidirectional and ignores the
 * comparison context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchPortIOConverter : IValueConverter<TPortIO>
    {
        string IValueConverter<TPortIO>.ToString(TPortIO value, IComparisonContext context)
        {
            // Any other value falls back to Enum.ToString: the member name, or the number if
            // undefined.
            return value switch
            {
                TPortIO.ePortUnspecified => "Unspecified",
                TPortIO.ePortOutput => "Output",
                TPortIO.ePortInput => "Input",
                TPortIO.ePortBidirectional => "Bidirectional",
                _ => value.ToString()
            };
        }
    }
}
