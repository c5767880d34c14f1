/*
 * Maps a port arrow style to its member name without the ePort prefix, for example ePortTopBottom
 * becomes TopBottom and ePortNoneVertical becomes NoneVertical. The comparison context is ignored.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchPortArrowStyleConverter : IValueConverter<TPortArrowStyle>
    {
        string IValueConverter<TPortArrowStyle>.ToString(TPortArrowStyle value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString: the full member name, or the number if
            // undefined.
            return value switch
            {
                TPortArrowStyle.ePortNone => "None",
                TPortArrowStyle.ePortLeft => "Left",
                TPortArrowStyle.ePortRight => "Right",
                TPortArrowStyle.ePortLeftRight => "LeftRight",
                TPortArrowStyle.ePortNoneVertical => "NoneVertical",
                TPortArrowStyle.ePortTop => "Top",
                TPortArrowStyle.ePortBottom => "Bottom",
                TPortArrowStyle.ePortTopBottom => "TopBottom",
                _ => value.ToString()
            };
        }
    }
}
