/*
 * Declares the COM view of a vault folder, a node in a folder tree with its identity, type,
 * parent, permissions, parameters, subfolders and audit data. The interface derives from IUnknown,
 * so the declaration order of the members below fixes their vtable slots, and reordering or
 * inserting members breaks native callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A folder of a vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Folder : IEDM_Object
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderTypeGUID();
        void SetFolderTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentFolderGUID();
        void SetParentFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The flags are marshalled as I1, so each crosses as one byte rather than a four-byte
        /// BOOL. The active and permission flags have no setters here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanUpdate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanCreate();
        /// <summary>The item naming scheme the folder gives the items created in it.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNamingScheme();
        /// <summary>
        /// GetParameterCount bounds the index that GetParameter takes.
        /// </summary>
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderParameter GetParameter([In] int argIndex);
        /// <summary>
        /// To replace the parameter set, call RemoveAllParameters, then AddFolderParameter once for
        /// each new parameter.
        /// </summary>
        void RemoveAllParameters();
        void AddFolderParameter([In, MarshalAs(UnmanagedType.Interface)] IULB_FolderParameter argParameter);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsShared();
        void SetIsShared([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Subfolders are IULB_Folder again, so walking the tree means recursing through
        /// GetSubFolderCount and GetSubFolder.
        /// </summary>
        int GetSubFolderCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder GetSubFolder([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedByName();
        /// <summary>
        /// Both dates come back as plain doubles, not DateTime values.
        /// </summary>
        double GetCreatedDate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastModifiedByName();
        double GetLastModifiedDate();
        // Set by the part search plug-in (068) when it makes the host object from the vault service's.
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>The folder's attributes, a set of <see cref="TULB_FolderAttributes"/>.</summary>
        void SetAttributes(int argValue);
        void SetNamingScheme([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // The folder's place among its siblings (0: none, sorted by name).
        int GetWeight();
        /// <summary>
        /// Changing the weight changes where the folder sits among its siblings.
        /// </summary>
        void SetWeight(int argValue);
    }
}
