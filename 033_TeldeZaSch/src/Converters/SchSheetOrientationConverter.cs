/*
 * Maps a sheet orientation to Landscape or Portrait and ignores the comparison context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSheetOrientationConverter : IValueConverter<TSheetOrientation>
    {
        string IValueConverter<TSheetOrientation>.ToString(TSheetOrientation value, IComparisonContext context)
        {
            // Any other value falls back to Enum.ToString.
            return value switch
            {
                TSheetOrientation.eLandscape => "Landscape",
                TSheetOrientation.ePortrait => "Portrait",
                _ => value.ToString()
            };
        }
    }
}
