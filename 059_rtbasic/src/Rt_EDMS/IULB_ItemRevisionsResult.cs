/*
 * Declares read access to the revisions a request found: by index, the first one, by GUID, or all
 * of them as one IInterfaceList.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The item revisions a vault request found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevisionsResult : IEDM_AsyncBasicResult
    {
        /// <summary>
        /// GetFound is a one-byte flag kept apart from the count, so a caller can test it before
        /// indexing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFound();
        int GetItemRevisionCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetItemRevision(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetFirstItemRevision();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetItemRevisionByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetItemRevisions();
    }
}
