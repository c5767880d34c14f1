using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.ObjectClass
{
    /// <summary>
    /// The host's data-model object class: a named set of members of one kind (held by name), its
    /// unique id, its members as a string list and whether it is a super class (a union of classes).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_ObjectClass
    {
        RT_PCB.TClassMemberKind GetProperty_MemberKind();
        void SetProperty_MemberKind(RT_PCB.TClassMemberKind argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();
        void SetProperty_SuperClass([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList AsList();

        void Add([MarshalAs(UnmanagedType.BStr)] string argName);
        void Remove([MarshalAs(UnmanagedType.BStr)] string argName);
        void RemoveAll();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([MarshalAs(UnmanagedType.BStr)] string argName);

        int Count();
    }
}
