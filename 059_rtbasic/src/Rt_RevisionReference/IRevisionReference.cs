/*
 * Holds a cached description of one vault item revision behind COM getters and setters: IDs,
 * HRIDs, caption, description, release date and lifecycle state with its colors. The state can be
 * written to and read from a named section of an options file. It can be refreshed either from a
 * given revision object or from the vault with a force flag. Each member is one slot in
 * declaration order, so reordering members breaks native callers.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using Rt_EDMS;
using System;
using System.Runtime.InteropServices;

namespace Rt_RevisionReference
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("66387EE4-511A-4431-B0DF-C6935E7C3DD3")]
    public interface IRevisionReference
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionCaption();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString();
        /// <summary>
        /// The release date is the only state that is not a string, and it travels as a plain
        /// double in both directions.
        /// </summary>
        double GetState_RevisionReleaseDate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LifeCycleStateHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LifeCycleStateGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LifeCycleStateColor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LifeCycleStateTextColor();

        /// <summary>
        /// Each setter matches a getter, with one exception: GetState_DisplayString has no setter
        /// in this interface.
        /// </summary>
        void SetState_VaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_VaultHRID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ItemHRID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionHRID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionCaption([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionReleaseDate(double argValue);
        void SetState_LifeCycleStateHRID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_LifeCycleStateGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_LifeCycleStateColor([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_LifeCycleStateTextColor([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Export and import both take a section ID, so data written under one ID is read back by
        /// passing the same ID.
        /// </summary>
        void Export_ToFile([In, MarshalAs(UnmanagedType.BStr)] string argSectionId, [In, MarshalAs(UnmanagedType.Interface)] IOptionsWriter argF);
        void Import_FromFile([In, MarshalAs(UnmanagedType.BStr)] string argSectionId, [In, MarshalAs(UnmanagedType.Interface)] IOptionsReader argF);
        /// <summary>
        /// The two overloads are separate slots in this order. Swapping them would send native
        /// callers to the wrong one.
        /// </summary>
        void UpdateFieldsFromVault([MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevisionItem);
        void UpdateFieldsFromVault([MarshalAs(UnmanagedType.I1)] bool argForceUpdate);
    }
}
