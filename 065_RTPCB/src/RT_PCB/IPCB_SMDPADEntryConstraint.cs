using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_SMDPADEntryConstraint: the settings of its kind (smdpadentry
    /// constraint) that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SMDPADEntryConstraint : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Can_AnyAngle();

        void SetState_Can_AnyAngle([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Can_Corner();

        void SetState_Can_Corner([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Can_Side();

        void SetState_Can_Side([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
