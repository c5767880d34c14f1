/*
 * Declares a COM contract for a dialog that receives a list of document info objects and a flag,
 * and returns a boolean.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0A62C91A-464B-450D-B73B-4DC73089954A")]
    public interface IConfirmSaveDocumentsDialog
    {
        /// <summary>
        /// I1 sends the bool as one byte rather than a four-byte Win32 BOOL, so the native side
        /// must match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IInterfaces argDocumentInfoList,
            [MarshalAs(UnmanagedType.I1)] bool argProposeSaveToServer);
    }
}
