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
    public interface IPCB_ObjectClass2 : IPCB_ObjectClass
    {
        void RemoveMember([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void RemoveAllMembers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember(string argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV6_Layer argL);

        void AddLayerMember(RT_PCB.TV6_Layer argL);

        void RemoveLayerMember(RT_PCB.TV6_Layer argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        string GetState_DisplayName();

        int GetState_MembersCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember_IPCB_ObjectClass2([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        string GetState_MemberName_IPCB_ObjectClass2(RT_PCB.TClassMemberKind argKind, int argI);

        int GetState_MembersCountByKind(RT_PCB.TClassMemberKind argKind);
    }
}
