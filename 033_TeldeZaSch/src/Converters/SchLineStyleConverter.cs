/*
 * Maps a line style to Solid, Dashed, Dotted or DashDotted by dropping the eLineStyle prefix. The
 * comparison context is ignored.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchLineStyleConverter : IValueConverter<TLineStyle>
    {
        string IValueConverter<TLineStyle>.ToString(TLineStyle value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString.
            return value switch
            {
                TLineStyle.eLineStyleSolid => "Solid",
                TLineStyle.eLineStyleDashed => "Dashed",
                TLineStyle.eLineStyleDotted => "Dotted",
                TLineStyle.eLineStyleDashDotted => "DashDotted",
                _ => value.ToString()
            };
        }
    }
}
