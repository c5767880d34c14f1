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
        void Delete([In] int argIndex);
        /// <summary>The index of the name; -1 when the list does not hold it.</summary>
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string argFileName);

        // The value kept with the name at the index (a status or flag of the caller's).
        int GetValues([In] int argIndex);
    }
}
