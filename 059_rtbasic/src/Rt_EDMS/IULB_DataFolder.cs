using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One data folder of a released revision (named by its released file type) and its files.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_DataFolder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        int GetFileCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_DataFile GetFile(int argIndex);
    }
}
