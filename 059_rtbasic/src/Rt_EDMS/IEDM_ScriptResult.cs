using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The outcome of a release script: its own success and message, and those of its atomic groups.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ScriptResult : IEDM_Result
    {
        int GetAtomicGroupCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_ScriptAtomicGroupResult GetAtomicGroup(int index);
    }
}
