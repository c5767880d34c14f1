using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The cookies of the host's HTML view: cleared, or one set for an address.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICookieSetter
    {
        void ClearCookies();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetCookie([In, MarshalAs(UnmanagedType.BStr)] string argURL, [In, MarshalAs(UnmanagedType.BStr)] string argName,
            [In, MarshalAs(UnmanagedType.BStr)] string argValue, [MarshalAs(UnmanagedType.I1)] bool argIsSecure,
            [MarshalAs(UnmanagedType.I1)] bool argIsHttpOnly, [MarshalAs(UnmanagedType.I1)] bool argIsSession, long argExpiry);
    }
}
