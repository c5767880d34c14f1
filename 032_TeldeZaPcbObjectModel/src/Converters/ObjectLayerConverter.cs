/*
 * Shows a primitive's layer as its layer name, or as a start-end range when the primitive spans
 * two layers.
 */
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class ObjectLayerConverter : ValueConverterBase<ICMP_Primitive>
    {
        public override string ToString(ICMP_Primitive value, IPcbObjectModelContext context)
        {
            return value.GetLayerName();
        }
    }
}
