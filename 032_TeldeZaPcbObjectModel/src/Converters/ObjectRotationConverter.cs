/*
 * Shows a primitive's absolute rotation, combined with its parent primitive's rotation when it has
 * one. A shared AngleConverter converts it from radians to degrees.
 */
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal class ObjectRotationConverter : ValueConverterBase<ICMP_Primitive>
    {
        private static readonly AngleConverter angleConverter = new AngleConverter();

        public override string ToString(ICMP_Primitive value, IPcbObjectModelContext context)
        {
            return angleConverter.ToString(value.GetAbsRotation(), context);
        }
    }
}
