using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An entry of a solution (attachment, document, software or hardware project), by its name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_SolutionEntity
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }
}
