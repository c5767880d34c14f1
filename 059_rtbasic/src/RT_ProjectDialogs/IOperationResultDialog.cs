/*
 * Declares a COM contract for a dialog whose Run takes an IOperationResultDialogParameters object,
 * marshaled in only, and returns a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8CB12CCE-A994-4599-8763-A27B53E7FF95")]
    public interface IOperationResultDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [In] [MarshalAs(UnmanagedType.Interface)]
            IOperationResultDialogParameters argParameters);
    }
}
