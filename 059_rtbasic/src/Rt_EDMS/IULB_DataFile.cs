using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A file of a revision's data folder, named by its HRID (its file name).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_DataFile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
    }
}
