using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The asynchronous result of a request for the cached files of an item revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncFileResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IEDM_FileResult GetResult();
    }
}
