/*
 * Holds one name and one value string, each read and written through its own get and set method,
 * all as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ExceptionHandlingInterfaces
{
    /// <summary>
    /// One entry of IStackWalkerParameterList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackWalkerParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argParamName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
        void SetValue([In, MarshalAs(UnmanagedType.BStr)] string argParamValue);
    }
}
