/*
 * Maps a size value to ZeroSize, Small, Medium or Large and ignores the comparison context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSizeConverter : IValueConverter<TSize>
    {
        string IValueConverter<TSize>.ToString(TSize value, IComparisonContext context)
        {
            // Other values fall back to Enum.ToString.
            return value switch
            {
                TSize.eZeroSize => "ZeroSize",
                TSize.eSmall => "Small",
                TSize.eMedium => "Medium",
                TSize.eLarge => "Large",
                _ => value.ToString()
            };
        }
    }
}
