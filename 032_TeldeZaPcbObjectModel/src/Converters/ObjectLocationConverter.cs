/*
 * Shows a primitive's board-absolute location as origin-relative coordinates in the context unit.
 * The location is resolved through its parent primitive when it has one, and formatted by one
 * shared PointConverter.
 */
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class ObjectLocationConverter : ValueConverterBase<ICMP_Primitive>
    {
        private static readonly PointConverter pointConverter = new PointConverter();

        public override string ToString(ICMP_Primitive value, IPcbObjectModelContext context)
        {
            return pointConverter.ToString(value.GetAbsLocation(), context);
        }
    }
}
