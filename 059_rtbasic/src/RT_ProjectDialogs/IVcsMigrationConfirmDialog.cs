/*
 * Declares a COM contract for a VCS migration confirmation dialog whose Run takes an in-only
 * parameters object and returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00035B0D-CFA3-4CC3-A49F-01E081EADB8D")]
    public interface IVcsMigrationConfirmDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run([In] [MarshalAs(UnmanagedType.Interface)] IVcsMigrationConfirmDialogParameters argParameters);
    }
}
