using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The outcome of one command of a release script, with the GUID of the object it wrote.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ScriptCommandResult : IEDM_Result
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        /// <summary>The command's operation (e.g. "AddALU_Items").</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOperation();
    }
}
