using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Several asynchronous vault requests waited on together.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncResultList
    {
        void Add([In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncResult argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool WaitUntilDone(int argTimeoutSeconds);
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncResult argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsResult([In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncResult argResult);
        /// <summary>The number of requests still in the list.</summary>
        int GetResultCount();
        /// <summary>Cancels the callbacks of the listed requests; they stay in the list.</summary>
        void CancelAllCallbacks();
        /// <summary>Cancels the callbacks of the listed requests and empties the list.</summary>
        void CancelAndClearAll();
    }
}
