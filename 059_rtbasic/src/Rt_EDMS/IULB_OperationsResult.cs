using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The operations a user may run in the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_OperationsResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Operation GetOperationByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
    }
}
