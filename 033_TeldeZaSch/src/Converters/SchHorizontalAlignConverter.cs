using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a horizontal alignment to a short word for difference reports.
    /// </summary>
    internal class SchHorizontalAlignConverter : IValueConverter<THorizontalAlign>
    {
        string IValueConverter<THorizontalAlign>.ToString(THorizontalAlign value, IComparisonContext context)
        {
            return value switch
            {
                THorizontalAlign.eHAlignLeft => "Left",
                THorizontalAlign.eHAlignRight => "Right",
                THorizontalAlign.eHAlignCentre => "Centre",
                _ => value.ToString()
            };
        }
    }
}
