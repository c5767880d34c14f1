/*
 * Declares the progress callback that a comparison calls with a state text and a percentage. The
 * callee answers through a one-byte out flag that says whether to cancel.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_CompareExecutionCallback.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_CompareExecutionCallback
    {
        void UpdateCallback([MarshalAs(UnmanagedType.BStr)] string argCurrentState, int argPercentDone, [MarshalAs(UnmanagedType.I1)] out bool argCancelExecution);
    }
}
