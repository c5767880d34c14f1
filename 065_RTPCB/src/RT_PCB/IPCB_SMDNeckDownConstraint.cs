using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SMDNeckDownConstraint: the settings of its kind (smdneck down
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SMDNeckDownConstraint : IPCB_Rule, IPCB_Primitive
    {
        double GetState_Percent();

        void SetState_Percent(double argValue);
    }
}
