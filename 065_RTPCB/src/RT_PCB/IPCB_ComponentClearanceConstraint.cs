using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_ComponentClearanceConstraint: the settings of its kind (component
    /// clearance constraint) that the comparison, the changes applier and the constraints manager read
    /// and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentClearanceConstraint : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CheckComponentBoundary();

        void SetState_CheckComponentBoundary([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoNotCheckWithout3DBody();

        void SetState_DoNotCheckWithout3DBody([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_Gap();

        void SetState_Gap(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowDistances();

        void SetState_ShowDistances([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_VerticalGap();

        void SetState_VerticalGap(int argValue);
    }
}
