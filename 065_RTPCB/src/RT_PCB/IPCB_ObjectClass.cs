using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using rt_basic;
using Basic;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_ObjectClassCluster (I820_PCBPrimitiveInterfaces.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ObjectClass : IPCB_Primitive
    {
        RT_PCB.TClassMemberKind GetState_MemberKind();

        string GetState_Name();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SuperClass();

        string GetState_MemberName(int argI);

        void SetState_MemberKind(RT_PCB.TClassMemberKind argValue);

        void SetState_Name(string argValue);

        void SetState_SuperClass([MarshalAs(UnmanagedType.I1)] bool argValue);

        void AddMemberByName(string argName);

        void AddMember([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void RemoveAllMembers();
    }
}
