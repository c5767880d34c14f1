using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleFlightTime_RisingEdge: the settings of its kind (flight time
    /// rising edge) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleFlightTime_RisingEdge : IPCB_Rule, IPCB_Primitive
    {
        double GetState_MaximumFlightTime();

        void SetState_MaximumFlightTime(double argValue);
    }
}
