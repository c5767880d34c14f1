using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a text justification to report text.
    /// </summary>
    internal class SchTextJustificationConverter : IValueConverter<TTextJustification>
    {
        string IValueConverter<TTextJustification>.ToString(TTextJustification value, IComparisonContext context)
        {
            return value switch
            {
                TTextJustification.eTextBottomLeft => "BottomLeft",
                TTextJustification.eTextBottomCenter => "BottomCenter",
                TTextJustification.eTextBottomRight => "BottomRight",
                TTextJustification.eTextCenterLeft => "CenterLeft",
                TTextJustification.eTextCentered => "Center",
                TTextJustification.eTextCenterRight => "CenterRight",
                TTextJustification.eTextTopLeft => "TopLeft",
                TTextJustification.eTextTopCenter => "TopCenter",
                TTextJustification.eTextTopRight => "TopRight",
                _ => value.ToString()
            };
        }
    }
}
