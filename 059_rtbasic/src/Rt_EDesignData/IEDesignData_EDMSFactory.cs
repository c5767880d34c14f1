/*
 * Declares parameterless COM factory calls, each returning a new object through an interface. They
 * cover item revisions and their links, folders, folder types, folder parameters, life cycle
 * states, state changes and a record result.
 */
using System;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's factory of empty vault objects, which the caller fills.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_EDMSFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision CreateItemRevision();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionLink CreateItemRevisionLink();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder CreateFolder();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleState CreateLifeCycleState();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStateChange CreateLifeCycleStateChange();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderType CreateFolderType();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderParameter CreateFolderParameter();
        /// <summary>
        /// This is the only product here whose type is not an IULB_ interface, so callers get it
        /// from the IEDM_ family instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_RecordResult CreateRecordResult();
    }
}
