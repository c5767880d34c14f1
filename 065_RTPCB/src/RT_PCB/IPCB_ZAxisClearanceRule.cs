using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ZAxisClearanceRule: the settings of its kind (zaxis clearance) that
    /// the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ZAxisClearanceRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_ZAxisClearance();

        void SetState_ZAxisClearance(int argValue);
    }
}
