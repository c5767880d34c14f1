using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The tags a vault request found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_TagsResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetTags();
    }
}
