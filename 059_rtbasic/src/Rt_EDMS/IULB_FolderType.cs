using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A type of vault folder.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_FolderType
    {
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // The type's GUID and name (the explorer's subfolder menu, 321).
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
    }
}
