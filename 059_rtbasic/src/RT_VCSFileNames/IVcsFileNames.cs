using System;
using System.Runtime.InteropServices;

namespace RT_VCSFileNames
{
    /// <summary>
    /// A list of file names handed to version control.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsFileNames
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItems([In] int argIndex);
        void Add([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
