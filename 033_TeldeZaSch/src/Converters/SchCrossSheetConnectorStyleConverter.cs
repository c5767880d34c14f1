/*
 * Maps a cross-sheet connector style to the label Left or Right and ignores the comparison
 * context.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchCrossSheetConnectorStyleConverter : IValueConverter<TCrossSheetConnectorStyle>
    {
        string IValueConverter<TCrossSheetConnectorStyle>.ToString(TCrossSheetConnectorStyle value, IComparisonContext context)
        {
            // Any other value falls back to Enum.ToString, which gives the member name, or the
            // number if undefined.
            return value switch
            {
                TCrossSheetConnectorStyle.eCrossSheetConnectorLeft => "Left",
                TCrossSheetConnectorStyle.eCrossSheetConnectorRight => "Right",
                _ => value.ToString()
            };
        }
    }
}
