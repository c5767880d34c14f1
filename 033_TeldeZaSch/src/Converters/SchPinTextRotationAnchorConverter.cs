/*
 * Turns a pin text rotation anchor into display text via Consts.cPinTextRotationAnchorStrings; the
 * context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchPinTextRotationAnchorConverter : IValueConverter<TPinTextRotationAnchor>
    {
        string IValueConverter<TPinTextRotationAnchor>.ToString(TPinTextRotationAnchor value, IComparisonContext context)
        {
            return Consts.cPinTextRotationAnchorStrings[value];
        }
    }
}
