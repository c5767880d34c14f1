using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// Parameters of IOperationResultDialog.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOperationResultDialogParameters
    {
    }
}
