using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_MaxOvershootRise: the settings of its kind (max overshoot rise) that
    /// the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MaxOvershootRise : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Maximum();

        void SetState_Maximum(double argValue);
    }
}
