using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Harness object that owns the parts fitted in its cavities.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessCavityPartsOwner
    {
        // The number of its cavity parts of a kind and the first of them (a harness pin's crimp, as the painter draws it).
        int GetCount(THarnessCavityPartType itemType);
        ISch_HarnessComponent GetFirst(THarnessCavityPartType itemType);
    }
}
