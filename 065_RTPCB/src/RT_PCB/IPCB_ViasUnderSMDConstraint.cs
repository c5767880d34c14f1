using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ViasUnderSMDConstraint: the settings of its kind (vias under
    /// smdconstraint) that the comparison, the changes applier and the constraints manager read and
    /// set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViasUnderSMDConstraint : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Allowed();

        void SetState_Allowed([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
