/*
 * Lazily enumerates a schematic component's pins for its current part and mode, and their end
 * locations. Both methods are iterators, so the pin count is read only when enumeration starts,
 * and again on each new enumeration.
 */
using SCHInterfaces;
using System.Collections.Generic;
using rt_basic;
namespace Melnotro.Sch.DataModel.Extensions
{
    public static class SchComponentExtensions
    {
        public static IEnumerable<TLocation> GetPinEndLocations(this ISchComponent component)
        {
            foreach (var pin in GetPins(component))
                yield return pin.GetState_EndLocation();
        }

        public static IEnumerable<ISchPin> GetPins(this ISchComponent component)
        {
            var count = component.GetState_PinsForPart_ForCurrentMode_Count(component.GetState_CurrentPartID());
            for (int i = 0; i < count; i++)
                yield return component.GetState_Pins_Pin(i);
        }
    }
}
