using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The outcome of creating folders and the folder made for each name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_CreateFoldersResult
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSuccess();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_CreateFolderDatum GetDatum(int argIndex);
    }
}
