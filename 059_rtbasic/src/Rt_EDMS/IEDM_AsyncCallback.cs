using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Receives the result of an asynchronous vault request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncCallback
    {
        void HandleResult([In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncResult argResult);
    }
}
