/*
 * A COM list of BSTR strings, read by index through GetCount and GetItem, appended with Add, and
 * searched by value with IndexOf.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A list of strings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStrings
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItem([In] int argIndex);
        void Add([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
