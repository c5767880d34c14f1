using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A parameter of a vault folder: its folder and its default value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_FolderParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderGUID();
        void SetFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultValue();
        void SetDefaultValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
