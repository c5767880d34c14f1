using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The result of an asynchronous vault request, handed to its IEDM_AsyncCallback: the outcome of the call and the context it was made with.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Result GetOutput();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Result GetResult();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncContext GetContext();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDone();
        /// <summary>The request's callback is not called any more.</summary>
        void CancelCallback();
        // The GUID of the vault that answers the request.
        [return: MarshalAs(UnmanagedType.BStr)]
        string VaultGUID();
    }
}
