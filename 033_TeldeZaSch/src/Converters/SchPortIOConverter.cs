using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a port direction to report text without the "ePortIO" prefix.
    /// </summary>
    internal class SchPortIOConverter : IValueConverter<TPortIO>
    {
        string IValueConverter<TPortIO>.ToString(TPortIO value, IComparisonContext context)
        {
            return value switch
            {
                TPortIO.ePortIOUnspecified => "Unspecified",
                TPortIO.ePortIOOutput => "Output",
                TPortIO.ePortIOInput => "Input",
                TPortIO.ePortIOBidirectional => "Bidirectional",
                _ => value.ToString()
            };
        }
    }
}
