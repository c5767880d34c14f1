/*
 * Exposes a module entry's indexed pin list as a lazy sequence, reading the count once when
 * enumeration starts.
 */
using System.Collections.Generic;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd
{
    internal static class SdModuleEntryHelper
    {
        internal static IEnumerable<ISdPin> Pins(this ISdModuleEntry entry)
        {
            ISdPinList pinList = entry.GetPins();
            int pinCount = pinList.GetCount();
            for (int i = 0; i < pinCount; i++)
                yield return pinList.Get(i);
        }
    }
}
