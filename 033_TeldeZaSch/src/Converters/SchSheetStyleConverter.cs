/*
 * Maps a sheet size style to a short label by removing the eSheet prefix and any underscore,
 * ignoring the context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchSheetStyleConverter : IValueConverter<TSheetStyle>
    {
        string IValueConverter<TSheetStyle>.ToString(TSheetStyle value, IComparisonContext context)
        {
            // Examples: eSheet_A4 becomes A4, eSheetLetter becomes Letter and eSheetDratatia_C
            // becomes DratatiaC. Unlisted values fall back to Enum.ToString, which gives the full
            // member name, or the number if undefined.
            return value switch
            {
                TSheetStyle.eSheet_A4 => "A4",
                TSheetStyle.eSheet_A3 => "A3",
                TSheetStyle.eSheet_A2 => "A2",
                TSheetStyle.eSheet_A1 => "A1",
                TSheetStyle.eSheet_A0 => "A0",
                TSheetStyle.eSheetA => "A",
                TSheetStyle.eSheetB => "B",
                TSheetStyle.eSheetC => "C",
                TSheetStyle.eSheetD => "D",
                TSheetStyle.eSheetE => "E",
                TSheetStyle.eSheetLetter => "Letter",
                TSheetStyle.eSheetLegal => "Legal",
                TSheetStyle.eSheetTabloid => "Tabloid",
                TSheetStyle.eSheetDratatia_A => "DratatiaA",
                TSheetStyle.eSheetDratatia_B => "DratatiaB",
                TSheetStyle.eSheetDratatia_C => "DratatiaC",
                TSheetStyle.eSheetDratatia_D => "DratatiaD",
                TSheetStyle.eSheetDratatia_E => "DratatiaE",
                _ => value.ToString()
            };
        }
    }
}
