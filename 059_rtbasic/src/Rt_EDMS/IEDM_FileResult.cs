using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The outcome of a file cache request and the local path it found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_FileResult : IEDM_Result
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilePath();
    }
}
