/*
 * Declares the COM contract of a change manager. The CreateECO_ calls each take a target document
 * plus member, parent, reference or object arguments. GetModificationCount and GetModification
 * read the resulting entries by index. DoEditProperties, ExecuteChanges, PerformActions and
 * HasPerformedAction return plain Boolean results.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IChangeManager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeManager
    {
        void CreateECO_AddMember([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceMember, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceParent, [MarshalAs(UnmanagedType.Interface)] IDMObject argTargetParent);
        /// <summary>
        /// Matches CreateECO_AddMember but adds a TModificationKind at the end; COM has no
        /// overloading, so the variant needs its own name and its own vtable slot.
        /// </summary>
        void CreateECO_AddMember_2([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceMember, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceParent, [MarshalAs(UnmanagedType.Interface)] IDMObject argTargetParent, TModificationKind argModificationKind);
        void CreateECO_AddObject([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject);
        /// <summary>
        /// Besides the kind and the two objects, this call takes the changes as an interface list
        /// adapter, so a set of parameter changes travels in one call.
        /// </summary>
        void CreateECO_ChangeComponentParameters([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, TModificationKind argModificationKind, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToChange, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject, [MarshalAs(UnmanagedType.Interface)] RT_InterfaceListAdapter.IInterfaceListAdapter argChanges);
        void CreateECO_ChangeObject([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, TModificationKind argModificationKind, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToChange, [MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject);
        void CreateECO_RemoveMember([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argMemberObject, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentObject);
        void CreateECO_RemoveMember_2([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argMemberObject, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentObject, TModificationKind argModificationKind);
        void CreateECO_RemoveObject([MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToRemove);
        /// <summary>
        /// These Boolean results and argIsSilent carry no I1 attribute, unlike most flags in the
        /// other interfaces, so they use the default COM boolean marshaling; the native side must
        /// match that width.
        /// </summary>
        Boolean DoEditProperties();
        Boolean ExecuteChanges(Boolean argIsSilent);
        [return: MarshalAs(UnmanagedType.Interface)]
        IModification GetModification(Int32 argIndex);
        Int32 GetModificationCount();
        Boolean HasPerformedAction();
        /// <summary>
        /// The two projects are distinguished only by position, so the order in which callers pass
        /// them is part of the contract.
        /// </summary>
        void NormalizePinSwaps([MarshalAs(UnmanagedType.Interface)] IProject argProject1, [MarshalAs(UnmanagedType.Interface)] IProject argProject2);
        Boolean PerformActions();
    }
}
