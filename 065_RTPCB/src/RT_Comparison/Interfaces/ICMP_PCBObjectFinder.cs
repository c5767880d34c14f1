using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBObjectFinder: finds a board's objects by their comparison handles.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBObjectFinder
    {
        /// <summary>The board object with the handle, or null.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object FindPCBObject([In, MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
    }
}
