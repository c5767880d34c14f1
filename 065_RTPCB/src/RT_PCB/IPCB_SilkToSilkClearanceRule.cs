using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SilkToSilkClearanceRule: the settings of its kind (silk to silk
    /// clearance) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SilkToSilkClearanceRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_SilkToSilkClearance();

        void SetState_SilkToSilkClearance(int argValue);
    }
}
