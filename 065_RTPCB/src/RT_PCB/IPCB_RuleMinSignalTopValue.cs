using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleMinSignalTopValue: the settings of its kind (min signal top
    /// value) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleMinSignalTopValue : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Minimum();

        void SetState_Minimum(double argValue);
    }
}
