using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Result of a hit test on a schematic document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HitTest
    {
        ISch_GraphicalObject GetState_HighestPriorityObject();
        ISch_GraphicalObject GetState_SecondHighestPriorityObject();
    }
}
