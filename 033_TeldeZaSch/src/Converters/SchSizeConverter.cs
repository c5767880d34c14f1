using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a size to report text.
    /// </summary>
    internal class SchSizeConverter : IValueConverter<TSize>
    {
        string IValueConverter<TSize>.ToString(TSize value, IComparisonContext context)
        {
            return value switch
            {
                TSize.eSizeZero => "ZeroSize",
                TSize.eSizeSmall => "Small",
                TSize.eSizeMedium => "Medium",
                TSize.eSizeLarge => "Large",
                _ => value.ToString()
            };
        }
    }
}
