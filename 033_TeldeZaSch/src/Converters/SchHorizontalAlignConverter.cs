/*
 * Maps a horizontal alignment to Left, Right or Centre and ignores the comparison context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchHorizontalAlignConverter : IValueConverter<THorizontalAlign>
    {
        string IValueConverter<THorizontalAlign>.ToString(THorizontalAlign value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString: the member name, or the number if
            // undefined.
            return value switch
            {
                THorizontalAlign.eLeftAlign => "Left",
                THorizontalAlign.eRightAlign => "Right",
                THorizontalAlign.eHorizontalCentreAlign => "Centre",
                _ => value.ToString()
            };
        }
    }
}
