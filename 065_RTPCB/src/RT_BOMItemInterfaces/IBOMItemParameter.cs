/*
 * Declares the COM interface for one parameter of a BOM item, which exposes its owning IBOMItem.
 * Its kind, name, value, unique ID and value kind each have a getter and setter pair, and it adds
 * read-only flags and a variant reset. Strings cross the boundary as BSTRs and booleans as single
 * bytes.
 */
using RT_BOMItemTypes;
using RT_Workspace;
using System.Runtime.InteropServices;
namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1DC8FE0E-5AB4-437F-B77C-F9EAD4F5E0D6")]
    public interface IBOMItemParameter : IBOMBase
    {
        /// <summary>
        /// These six members repeat, in the same order, the leading members of IBOMType and
        /// IBOMTypeManager. .NET builds an IUnknown interface's vtable only from the members
        /// declared on it, so these must stay first.
        /// </summary>
        nint GetState_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In][MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItem GetState_Owner();
        TBOMItemParameterKind GetState_Kind();
        void SetState_Kind([In] TBOMItemParameterKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        void SetState_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Value();
        void SetState_Value([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueID();
        void SetState_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        TParameterKind GetState_ValueKind();
        void SetState_ValueKind([In] TParameterKind argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefaultParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SupplierLinkParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DBParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PCBParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SCHParam();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ManufactItemParam();
        void ResetVariantInfo();
    }
}
