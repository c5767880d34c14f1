using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_ChangesApplierCallback: told of each change the PCB changes applier
    /// handles, whether it was applied, its result code and its message.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ChangesApplierCallback
    {
        void ApplyCallback([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChange, [MarshalAs(UnmanagedType.I1)] bool argWasApplied, [In, MarshalAs(UnmanagedType.BStr)] string argResultCode, [In, MarshalAs(UnmanagedType.BStr)] string argErrorMessage);
    }
}
