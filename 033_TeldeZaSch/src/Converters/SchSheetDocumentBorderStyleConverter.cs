/*
 * Maps a sheet border style to Standard or Ansi, dropping the long eSheetDocumentBorderStyle
 * prefix; the comparison context is ignored.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSheetDocumentBorderStyleConverter : IValueConverter<TSheetDocumentBorderStyle>
    {
        string IValueConverter<TSheetDocumentBorderStyle>.ToString(TSheetDocumentBorderStyle value, IComparisonContext context)
        {
            // Any other value falls back to Enum.ToString.
            return value switch
            {
                TSheetDocumentBorderStyle.eSheetDocumentBorderStyleStandard => "Standard",
                TSheetDocumentBorderStyle.eSheetDocumentBorderStyleAnsi => "Ansi",
                _ => value.ToString()
            };
        }
    }
}
