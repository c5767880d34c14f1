using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Functional block of an electronics system design document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_FunctionalBlock
    {
        Basic.TCoordRect BoundingRectangle_Full();
    }
}
