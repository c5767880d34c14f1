using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a line style to report text by dropping the "eLine" prefix.
    /// </summary>
    internal class SchLineStyleConverter : IValueConverter<TLineStyle>
    {
        string IValueConverter<TLineStyle>.ToString(TLineStyle value, IComparisonContext context)
        {
            // Unlisted styles fall back to the enum name rather than throwing.
            return value switch
            {
                TLineStyle.eLineSolid => "Solid",
                TLineStyle.eLineDashed => "Dashed",
                TLineStyle.eLineDotted => "Dotted",
                TLineStyle.eLineDashDotted => "DashDotted",
                _ => value.ToString()
            };
        }
    }
}
