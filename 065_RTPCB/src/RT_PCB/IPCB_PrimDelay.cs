using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The propagation delay of a host primitive that has one (a pad, a via).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PrimDelay
    {
        double GetState_PropagationDelay();

        void SetState_PropagationDelay(double argValue);
    }
}
