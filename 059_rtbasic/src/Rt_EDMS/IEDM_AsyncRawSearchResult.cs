using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The asynchronous result of a raw vault search.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncRawSearchResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IEDM_RawSearchResult GetResult();
    }
}
