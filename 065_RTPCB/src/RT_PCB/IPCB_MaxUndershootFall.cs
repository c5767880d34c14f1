using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MaxUndershootFall: the settings of its kind (max undershoot fall)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxUndershootFall : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Maximum();

        void SetState_Maximum(double argValue);
    }
}
