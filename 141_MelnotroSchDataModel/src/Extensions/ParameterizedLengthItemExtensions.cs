/*
 * Picks the effective length of a parameterised length item by its LengthType: the supplied
 * calculated length plus an optional LengthOffset, the UserLength, or the stored Length. Any other
 * type yields 0.
 */
using Melnotro.Sch.Interfaces.Base;
using Rt_Schematic;
namespace Melnotro.Sch.DataModel.Extensions
{
    public static class ParameterizedLengthItemExtensions
    {
        public static long GetTotalLength(this IParameterizedLengthItem item, long calculatedLength, bool addOffset = true)
        {
            switch (item.LengthType)
            {
                case THarnessWireLengthType.eCalculated: return calculatedLength + (addOffset ? item.LengthOffset : 0);
                case THarnessWireLengthType.eUserDefined: return item.UserLength;
                case THarnessWireLengthType.HarnessWireLengthType_SpecifiedValue: return item.Length;
                default: return 0;
            }
        }
    }
}
