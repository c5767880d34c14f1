using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a sheet size to report text.
    /// </summary>
    internal class SchSheetStyleConverter : IValueConverter<TSheetStyle>
    {
        string IValueConverter<TSheetStyle>.ToString(TSheetStyle value, IComparisonContext context)
        {
            return value switch
            {
                TSheetStyle.eSheetA4 => "A4",
                TSheetStyle.eSheetA3 => "A3",
                TSheetStyle.eSheetA2 => "A2",
                TSheetStyle.eSheetA1 => "A1",
                TSheetStyle.eSheetA0 => "A0",
                TSheetStyle.eSheetA => "A",
                TSheetStyle.eSheetB => "B",
                TSheetStyle.eSheetC => "C",
                TSheetStyle.eSheetD => "D",
                TSheetStyle.eSheetE => "E",
                TSheetStyle.eSheetLetter => "Letter",
                TSheetStyle.eSheetLegal => "Legal",
                TSheetStyle.eSheetTabloid => "Tabloid",
                TSheetStyle.eSheetDrataTiaA => "DratatiaA",
                TSheetStyle.eSheetDrataTiaB => "DratatiaB",
                TSheetStyle.eSheetDrataTiaC => "DratatiaC",
                TSheetStyle.eSheetDrataTiaD => "DratatiaD",
                TSheetStyle.eSheetDrataTiaE => "DratatiaE",
                _ => value.ToString()
            };
        }
    }
}
