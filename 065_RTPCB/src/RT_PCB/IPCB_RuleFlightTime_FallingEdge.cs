using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleFlightTime_FallingEdge: the settings of its kind (flight time
    /// falling edge) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleFlightTime_FallingEdge : IPCB_Rule, IPCB_Primitive
    {
        double GetState_MaximumFlightTime();

        void SetState_MaximumFlightTime(double argValue);
    }
}
