using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The asynchronous result of running a release script: the outcome of each of its atomic groups.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncScriptResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IEDM_ScriptResult GetResult();
    }
}
