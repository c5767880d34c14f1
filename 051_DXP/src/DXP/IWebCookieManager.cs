using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The browser's cookie store: a cookie added for a host and path, or all cleared.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWebCookieManager
    {
        void AddCookie([In, MarshalAs(UnmanagedType.BStr)] string argDomain, [In, MarshalAs(UnmanagedType.BStr)] string argPath,
            [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue,
            [MarshalAs(UnmanagedType.I1)] bool argIsSecure, [MarshalAs(UnmanagedType.I1)] bool argIsHttpOnly,
            [MarshalAs(UnmanagedType.I1)] bool argIsSession, long argExpiry);

        void Clear();
    }
}
