/*
 * Exposes a component's library link over COM as paired getters and setters. The pairs cover
 * identifier kind and identifier, symbol reference, design item ID, library and database table
 * names with their use flags, three GUID strings, a footprint, and a same-footprint flag. The
 * DM_SetState_ calls take a default, a part or a schematic component as the source of state.
 * DM_CreateCopy returns another link through the same interface, and the last two members return
 * one-byte flags about vault names in library data.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Library;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IComponentLibraryLink.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentLibraryLink
    {
        TLibIdentifierKind DM_LibIdentifierKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LibraryIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SymbolReference();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DesignItemID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceLibraryName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseDBTableName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DatabaseTableName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RevisionGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsLinkedToVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Footprint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSameFootprint();
        void DM_SetState_Default();
        void DM_SetState_Component([MarshalAs(UnmanagedType.Interface)] IPart component);
        /// <summary>
        /// schComponentObj is a plain object with no MarshalAs, so COM interop passes it with
        /// default object marshaling as a VARIANT, unlike the Interface-marshaled IPart in the call
        /// above.
        /// </summary>
        void DM_SetState_SchComponent(object schComponentObj);
        /// <summary>
        /// Each setter marshals its value the same way as the matching getter: names and GUIDs as
        /// BSTRs, flags as one-byte I1.
        /// </summary>
        void DM_SetLibIdentifierKind(TLibIdentifierKind value);
        void DM_SetLibraryIdentifier([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetSymbolReference([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetDesignItemID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetUseLibraryName([MarshalAs(UnmanagedType.I1)] bool value);
        void DM_SetSourceLibraryName([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetUseDBTableName([MarshalAs(UnmanagedType.I1)] bool value);
        void DM_SetDatabaseTableName([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetVaultGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetItemGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetRevisionGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetFootprint([MarshalAs(UnmanagedType.BStr)] string value);
        void DM_SetIsSameFootprint([MarshalAs(UnmanagedType.I1)] bool value);
        /// <summary>
        /// The copy comes back as an IComponentLibraryLink interface pointer, the same type as this
        /// link.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentLibraryLink DM_CreateCopy();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedsVaultNameUpdateInLibraryData();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UpdateVaultNameInLibraryData();
    }
}
