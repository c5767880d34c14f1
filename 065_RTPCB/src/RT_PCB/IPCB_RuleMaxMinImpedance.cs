using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RuleMaxMinImpedance: the settings of its kind (max min impedance)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RuleMaxMinImpedance : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Maximum();

        void SetState_Maximum(double argValue);

        double GetState_Minimum();

        void SetState_Minimum(double argValue);
    }
}
