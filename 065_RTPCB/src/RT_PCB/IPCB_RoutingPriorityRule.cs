using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RoutingPriorityRule: the settings of its kind (routing priority)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingPriorityRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_RoutingPriority();

        void SetState_RoutingPriority(int argValue);
    }
}
