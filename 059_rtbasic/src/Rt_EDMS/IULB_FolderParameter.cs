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
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultValue();
        void SetDefaultValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // Set by the part search plug-in (068) when it makes the host object from the vault service's.
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
