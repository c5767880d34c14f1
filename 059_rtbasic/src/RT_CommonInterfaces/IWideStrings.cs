using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A list of wide strings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWideStrings
    {
        // The explorer's (317) list of folders to read again.
        int GetCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItem(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Clear();
    }
}
