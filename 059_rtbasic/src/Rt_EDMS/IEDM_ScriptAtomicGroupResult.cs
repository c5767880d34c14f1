using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The outcome of one atomic group of a release script (its commands succeed or fail together).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ScriptAtomicGroupResult : IEDM_Result
    {
        int GetCommandCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_ScriptCommandResult GetCommand(int index);
    }
}
