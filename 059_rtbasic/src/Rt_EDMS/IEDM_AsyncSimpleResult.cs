using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An asynchronous vault result that carries only the outcome of the call.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncSimpleResult : IEDM_AsyncResult
    {

    }
}
