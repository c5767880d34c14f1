using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// An engineering change order sink: a document or project applies the add, remove and change actions a comparison produces between DM_Begin and DM_End. Each action is performed, only validated, or checked for support (TECO_Mode).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IECO
    {
        void DM_Begin();
        void DM_End();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AddObject(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RemoveObject(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToRemove);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AddMemberToObject(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceMember, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceParent, [MarshalAs(UnmanagedType.Interface)] IDMObject argTargetParent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RemoveMemberFromObject(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface)] IDMObject argMemberObject, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ChangeObject(TECO_Mode argMode, TModificationKind argKind, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToChange, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject, [MarshalAs(UnmanagedType.Interface)] IUpdateParameterOptions argUpdateParameterOptions);
    }
}
