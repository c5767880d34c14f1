using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a port arrow style to report text without the "ePortArrow" prefix.
    /// </summary>
    internal class SchPortArrowStyleConverter : IValueConverter<TPortArrowStyle>
    {
        string IValueConverter<TPortArrowStyle>.ToString(TPortArrowStyle value, IComparisonContext context)
        {
            return value switch
            {
                TPortArrowStyle.ePortArrowNone => "None",
                TPortArrowStyle.ePortArrowLeft => "Left",
                TPortArrowStyle.ePortArrowRight => "Right",
                TPortArrowStyle.ePortArrowLeftRight => "LeftRight",
                TPortArrowStyle.ePortArrowNoneVertical => "NoneVertical",
                TPortArrowStyle.ePortArrowTop => "Top",
                TPortArrowStyle.ePortArrowBottom => "Bottom",
                TPortArrowStyle.ePortArrowTopBottom => "TopBottom",
                _ => value.ToString()
            };
        }
    }
}
