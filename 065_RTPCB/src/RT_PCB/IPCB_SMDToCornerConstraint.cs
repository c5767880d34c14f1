using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SMDToCornerConstraint: the settings of its kind (smdto corner
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SMDToCornerConstraint : IPCB_Rule, IPCB_Primitive
    {
        int GetState_Distance();

        void SetState_Distance(int argValue);
    }
}
