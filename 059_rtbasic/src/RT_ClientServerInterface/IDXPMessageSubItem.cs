/*
 * Describes one node in a tree of message sub-items over COM. GetCount and GetItem enumerate the
 * children, and each child is itself an IDXPMessageSubItem, so the nesting can repeat.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("5515D7FB-80E6-4630-9F2F-14A5349FF46B")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessageSubItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText();
        int GetImageIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackProcess();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackParameters();
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageSubItem GetItem(int argIndex);
        /// <summary>
        /// Takes the same four values that GetText, GetImageIndex and the two callback getters
        /// return.
        /// </summary>
        void AddSubItem([MarshalAs(UnmanagedType.BStr)] string argText, int argImageIndex, [MarshalAs(UnmanagedType.BStr)] string argCallBackProcess, [MarshalAs(UnmanagedType.BStr)] string argCallBackParameters);
    };
}
