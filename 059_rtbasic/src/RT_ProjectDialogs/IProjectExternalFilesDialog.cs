/*
 * Declares a COM contract for a dialog that receives an IExternalFiles collection and a one-byte
 * flag named for showing a cancel button, and returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CE8B31BC-7E95-4D34-87B3-4EB637F038AD")]
    public interface IProjectExternalFilesDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IExternalFiles argFiles,
            [In] [MarshalAs(UnmanagedType.I1)] bool argShowCancelButton);
    }
}
