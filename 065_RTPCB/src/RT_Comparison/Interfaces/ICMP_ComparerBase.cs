/*
 * Declares name-based option access for a comparer. It lists supported names and values, tests
 * whether a name is supported, and reads or sets an option, all as strings.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_ComparerBase.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ComparerBase
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOption([MarshalAs(UnmanagedType.BStr)] string argOptionName);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_StringList GetSupportedOptionNames();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_StringList GetSupportedOptionValues();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOptionSupported([MarshalAs(UnmanagedType.BStr)] string argOptionName);
        /// <summary>
        /// Reports through a one-byte boolean. IsOptionSupported can be called first to test the
        /// name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetOption([MarshalAs(UnmanagedType.BStr)] string argOptionName, [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
