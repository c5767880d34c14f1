using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using System.Text;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_ClearanceConstraint2 (IPCB_ClearanceConstraint2.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ClearanceConstraint : IPCB_Rule
    {
        int GetState_Gap();

        void SetState_Gap(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitivesViolate([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        TClearanceConstraintMode GetState_Mode();

        void SetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, int argValue);

        void SetClearance(TObjectClearanceId argObj1, TObjectClearanceId argObj2, int argValue);

        int GetClearance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        int GetClearance(TObjectClearanceId argP1, TObjectClearanceId argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnorePadToPad();

        void SetState_IgnorePadToPad([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMatrix();
    }
}
