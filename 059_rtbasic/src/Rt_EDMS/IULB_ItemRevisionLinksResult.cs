using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The links from an item revision to its child revisions a vault request found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevisionLinksResult : IEDM_AsyncBasicResult
    {

        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetItemRevisionLinks();
    }
}
