/*
 * Delegates formatting of a TRotationBy90 value to SchematicUtils.RotationBy90ToString; the
 * comparison context is not used.
 */
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchRotationBy90Converter : IValueConverter<TRotationBy90>
    {
        string IValueConverter<TRotationBy90>.ToString(TRotationBy90 value, IComparisonContext context)
        {
            return SchematicUtils.RotationBy90ToString(value);
        }
    }
}
