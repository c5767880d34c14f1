/*
 * Declares a property difference whose old and new values, and their metadata, are all plain
 * strings. Inherited members are reached through the base interfaces, not through slots in this
 * one.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_SimplePropertyDifference.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_SimplePropertyDifference : ICMP_PropertyDifference, ICMP_Difference
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOldValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOldMetadata();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewMetadata();
    }
}
