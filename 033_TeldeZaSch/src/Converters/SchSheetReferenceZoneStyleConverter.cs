/*
 * Maps a reference zone style to Default or ASME; the Asme member is shown in upper case. The
 * comparison context is ignored.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSheetReferenceZoneStyleConverter : IValueConverter<TSheetReferenceZoneStyle>
    {
        string IValueConverter<TSheetReferenceZoneStyle>.ToString(TSheetReferenceZoneStyle value, IComparisonContext context)
        {
            // Any other value falls back to Enum.ToString.
            return value switch
            {
                TSheetReferenceZoneStyle.eSheetReferenceZoneStyleDefault => "Default",
                TSheetReferenceZoneStyle.eSheetReferenceZoneStyleAsme => "ASME",
                _ => value.ToString()
            };
        }
    }
}
