using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_CheckNetAntennaeRule: the settings of its kind (check net antennae)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CheckNetAntennaeRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_NetAntennaeTolerance();

        void SetState_NetAntennaeTolerance(int argValue);
    }
}
