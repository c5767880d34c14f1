/*
 * Declares a COM contract for a dialog that is given an IStrings list of duplicated project files
 * and returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("921A589F-F840-40F2-8335-F0168BD3801B")]
    public interface IDuplicatedProjectFilesDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IStrings argDuplicatedProjectFiles);
    }
}
