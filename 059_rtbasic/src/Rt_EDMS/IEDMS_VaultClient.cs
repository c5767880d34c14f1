/*
 * Declares, for COM callers and implementers, the requests a vault client serves: folders read,
 * added, updated, deleted and moved, item revisions fetched by GUID, and life-cycle states and
 * folder types listed. Every request takes a TEDMS_VaultFlags value and an IEDM_AsyncCallback with
 * an IEDM_AsyncContext, and hands back a result object. A caller either reads that result or waits
 * for the callback with its own context. Because the interface is IUnknown-based, the order of its
 * members fixes the vtable slots that a native implementation answers, so members may be added
 * only at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault's client: its records read and edited in the vault, each request answered through its
    /// result at once or through the callback when it is done.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VaultClient
    {
        /// <summary>
        /// No request below takes a session of its own, so a session reaches the client only
        /// through this call.
        /// </summary>
        void SetSessionID([In, MarshalAs(UnmanagedType.BStr)] string argSessionID);
        /// <summary>
        /// The GUIDs to fetch travel together in one BSTR, not as an array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionsResult GetItemRevisionsByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUIDList, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// The two bool flags marshal as one-byte booleans, so the native side must read a single
        /// byte in which zero is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult GetFolders(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argErrorIfNoneFound, [MarshalAs(UnmanagedType.I1)] bool argRecursive, TEDMS_GetOptions argOptions, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Unlike GetFolders, this request has no recursion flag and no get options.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult GetFolderParentsHierarchy(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argErrorIfNoneFound, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// The list carries no element type, so nothing at compile time checks that its entries are
        /// folders; UpdateFolders takes its list the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult AddFolders(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argFolders, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult UpdateFolders(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argFolders, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Delete and move answer with the basic async result rather than a folders result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult DeleteFolders(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.BStr)] string argFolderGUIDs, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStatesResult GetLifeCycleStates(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argErrorIfNoneFound, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderTypesResult GetFolderTypes(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argErrorIfNoneFound, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult MoveObjects([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argMoveRecords, TEDM_ObjectClass argObjectClass, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        void InvalidateCache();
    }
}
