/*
 * A COM list of interface pointers held as object. GetItem and Add marshal them as interface
 * pointers, GetCount bounds the index, and Clear empties the list.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A list of interface pointers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInterfaces
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetItem([In] int argIndex);
        void Add([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void Clear();
    }
}
