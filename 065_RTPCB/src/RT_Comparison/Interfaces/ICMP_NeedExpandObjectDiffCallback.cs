/*
 * Declares a callback that receives one object difference as an interface pointer and returns a
 * one-byte bool saying whether that difference needs expanding. Because the interface is
 * COM-visible, a managed class can implement it and be passed to native code.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("C290AD32-6ACD-49CF-BA09-8A709ACA6A9E")]
    public interface ICMP_NeedExpandObjectDiffCallback
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedExpanding([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_ObjectDifference argObjectDifference);
    }
}
