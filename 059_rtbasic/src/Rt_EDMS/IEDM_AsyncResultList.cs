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
    }
}
