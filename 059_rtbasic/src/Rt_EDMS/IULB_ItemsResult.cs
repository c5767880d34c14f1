using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The items a vault request found (GetItems), with the revisions of the first.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemsResult : IEDM_AsyncResult
    {
        int GetRevisionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetItemRevision(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item GetFirstItem();
        // An item and an item revision of the result by GUID (part 150's revision checks).
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item GetItemByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetItemRevisionByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetItems();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetItemRevisions();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetFirstItemRevision();
        /// <summary>The life cycle state changes of the items' revisions (asked with the get option of that name).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetLifeCycleStateChanges();
    }
}
