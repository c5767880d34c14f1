/*
 * Maps a text justification to a row-and-column label by dropping the eJustify_ prefix. For
 * example, eJustify_BottomLeft becomes BottomLeft and eJustify_Center becomes Center. The
 * comparison context is ignored.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchTextJustificationConverter : IValueConverter<TTextJustification>
    {
        string IValueConverter<TTextJustification>.ToString(TTextJustification value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString: the full member name, or the number if
            // undefined.
            return value switch
            {
                TTextJustification.eJustify_BottomLeft => "BottomLeft",
                TTextJustification.eJustify_BottomCenter => "BottomCenter",
                TTextJustification.eJustify_BottomRight => "BottomRight",
                TTextJustification.eJustify_CenterLeft => "CenterLeft",
                TTextJustification.eJustify_Center => "Center",
                TTextJustification.eJustify_CenterRight => "CenterRight",
                TTextJustification.eJustify_TopLeft => "TopLeft",
                TTextJustification.eJustify_TopCenter => "TopCenter",
                TTextJustification.eJustify_TopRight => "TopRight",
                _ => value.ToString()
            };
        }
    }
}
