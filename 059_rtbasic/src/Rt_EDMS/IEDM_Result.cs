/*
 * Declares the success flag and the messages a vault request reports.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The result of a vault request: success and message.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Result
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSuccess();
        void SetSuccess([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMessage();
        void SetMessage([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Read separately from GetMessage; the fault code has only a setter here, so it cannot be
        /// read back through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFirstErrorMessage();
        void SetFaultCode([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
