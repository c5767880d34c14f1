using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A folder made by a folder creation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_CreateFolderDatum
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder GetFolder();
    }
}
