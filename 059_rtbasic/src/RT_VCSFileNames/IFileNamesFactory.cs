/*
 * Builds IVcsFileNames lists for version-control calls, either from one file name passed as a BSTR
 * or from any sequence of names.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RT_VCSFileNames
{
    /// <summary>
    /// The version control manager's maker of file-name lists.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileNamesFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsFileNames CreateFromSingleFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsFileNames CreateFromFileNames(IEnumerable<string> argFileNames);
    }
}
