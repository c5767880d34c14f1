using SCHInterfaces;
using System.Collections.Generic;

namespace Melnotro.DesignReuse.ServerModule.Helpers
{
    public static partial class SchHelper
    {
        /// <summary>
        /// The pins of the component's current part in its current mode, read as enumerated (as
        /// 141's SchComponentExtensions reads them).
        /// </summary>
        public static IEnumerable<ISchPin> GetPins(this ISchComponent component)
        {
            var count = component.GetState_PinsForPart_ForCurrentMode_Count(component.GetState_CurrentPartID());
            for (int i = 0; i < count; i++)
            {
                yield return component.GetState_Pins_Pin(i);
            }
        }
    }
}
