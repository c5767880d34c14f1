using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server document with a display name shown instead of its file name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocument2
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName();
        void SetDisplayName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
