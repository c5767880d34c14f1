using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleSupplyNets: the settings of its kind (supply nets) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleSupplyNets : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Voltage();

        void SetState_Voltage(double argValue);
    }
}
