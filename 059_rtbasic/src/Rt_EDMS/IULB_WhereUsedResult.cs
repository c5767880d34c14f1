using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The items that use an item or item revision (IULB_Item each, with their revisions), the
    /// parent-child revision relations between them, and how many there are in all.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_WhereUsedResult : IEDM_AsyncBasicResult
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsAllParentItemsAccessible();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetItems();
        int GetTotalCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetRelations();
    }
}
